using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Abilities
{
	[TriggerResolver(TriggerType.OnGainLife)]
	public class OnGainLifeTrigger : TriggerBase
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
			if (abilityEventData.TriggerCard == null)
				return true;
			if (abilityData.Filter.ExcludeSelf && abilityEventData.TriggerCard == abilityEventData.SourceCard)
				return false;
			return CardMatchesFilter(abilityEventData.TriggerCard, abilityData.Filter, abilityEventData);
		}

		protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("When you gain life,");
			AppendConditions(builder, card, abilityData);
			return builder.ToString();
		}

		protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
		{
			StringBuilder builder = new StringBuilder();
			if (abilityData.Filter != null && abilityData.Filter.ControlType == ControlType.Control)
				builder.Append("Whenever you gain life,");
			else if (abilityData.Filter != null && abilityData.Filter.ControlType == ControlType.DontControl)
				builder.Append("Whenever your opponent gains life,");
			else
				builder.Append("Whenever a player gains life,");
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
