using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
	[TriggerResolver(TriggerType.OnCastCard)]
	public class OnCastCardTrigger : TriggerBase
	{
		protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
		{
			return true;
		}

		protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
		{
			if (abilityData.Filter == null)
				return true;
			if (!ControllerMatchesFilter(abilityEventData.TriggerController, abilityEventData.SourceController, abilityData.Filter))
				return false;
			if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
				return false;
			return CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData);
		}

		protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("When you cast {0},", card.Title);
			AppendConditions(builder, card, abilityData);
			return builder.ToString();
		}

		protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
		{
			StringBuilder builder = new StringBuilder();
			FilterData filter = abilityData.Filter;
			string subject = DescriptionGenerator.GetSubject(filter, "card", false);
			if (filter != null && filter.ControlType == ControlType.Control)
				builder.AppendFormat("Whenever you cast {0},", subject);
			else if (filter != null && filter.ControlType == ControlType.DontControl)
				builder.AppendFormat("Whenever your opponent casts {0},", subject);
			else
				builder.AppendFormat("Whenever {0} is casted,", subject);
			AppendConditions(builder, card, abilityData);
			return builder.ToString();
		}

		private static void AppendConditions(StringBuilder builder, CardData card, AbilityData abilityData)
		{
			if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
				builder.AppendFormat(" {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions));
		}
	}
}
