/*
 * Decides whether an enter-the-battlefield-before-reinforce event fires an ability, and builds the
 * rules text for it. The checks follow the same steps as the other trigger types. CheckThis always
 * passes. CheckAny filters the entering TriggerCard in order: first the general filter match, then
 * the ExcludeSelf rule, then the ControlType relation between SourceController and
 * TriggerController. The description methods produce a "When"/"Whenever … enters the battlefield
 * before reinforce," clause, with conditions added when there are any.
 */
using System.Text;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver( TriggerType.OnEnterBattlefieldBeforeReinforce )]
    public class OnEnterBattlefieldBeforeReinforceTrigger
        : TriggerBase
    {
        public OnEnterBattlefieldBeforeReinforceTrigger()
            : base()
        {
        }

        protected override bool CheckThis( AbilityEventData abilityEventData, AbilityData abilityData )
		{
			// When it is the ability's own card, no further checks are made.
			return true;
		}

		protected override bool CheckAny( AbilityEventData abilityEventData, AbilityData abilityData )
		{
			// This filter match is checked first, so a card that fails it is rejected before the
			// ExcludeSelf and controller rules are looked at.
			if ( this.CardMatchesFilter( abilityEventData.TriggerCard, abilityData.Filter, abilityEventData ) == false)
			{
				return false;
			}

			// ExcludeSelf rejects the event only when the entering card is the same reference as
			// the ability's source card.
			if (abilityData.Filter != null && abilityData.Filter.ExcludeSelf == true && abilityEventData.TriggerCard == abilityEventData.SourceCard)
			{
				return false;
			}

			if (abilityData.Filter != null)
			{
				// A ControlType other than Control or DontControl skips the controller comparison
				// and falls through to acceptance.
				switch (abilityData.Filter.ControlType)
				{
					case ControlType.Control:
					if (abilityEventData.SourceController != abilityEventData.TriggerController)
					{
						return false;
					}
					break;

					case ControlType.DontControl:
					if (abilityEventData.SourceController == abilityEventData.TriggerController)
					{
						return false;
					}
					break;
				}
			}

			return true;
		}

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat( "When {0} enters the battlefield before reinforce,", card.Title );

            // A null or empty condition list leaves the clause as just the title phrase.
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                stringBuilder.AppendFormat( " {0},", Model.DescriptionGenerator.GetConditions( card, abilityData.Conditions ) );
            }

            return stringBuilder.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            FilterData filter = abilityData.Filter;

            stringBuilder.AppendFormat( "Whenever {0}", Model.DescriptionGenerator.GetSubject( filter, "card", false ) );
            stringBuilder.AppendFormat( " enters the battlefield before reinforce," );

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                stringBuilder.AppendFormat( " {0},", Model.DescriptionGenerator.GetConditions( card, abilityData.Conditions ) );
            }

            return stringBuilder.ToString();
        }

        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            // Returned for every card and ability. The phrase is "that creature", whereas the
            // cycle trigger returns "that card".
            return "that creature";
        }
    }
}
