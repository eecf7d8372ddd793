/*
 * Fires abilities when a chapter is read, and writes their rules text. CheckThis accepts every
 * event. CheckAny looks only at the filter's ControlType and compares the trigger controller, the
 * reader, with the ability's source controller. With no filter, or with any control type other
 * than Control or DontControl, every chapter read passes. The descriptions name the source card's
 * title or the filter's subject, then append any conditions.
 */
using System.Text;

using MTGPQ.Data;

namespace MTGPQ.Abilities
{
	[TriggerResolver(TriggerType.OnChapterRead)]
	public class OnChapterReadTrigger : TriggerBase
	{
		protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
		{
			return true;
		}
		
		protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
		{
            if(abilityData.Filter != null)
            {
                switch(abilityData.Filter.ControlType)
                {
                    case ControlType.Control:
                    {
                        if(abilityEventData.SourceController != abilityEventData.TriggerController)
                            return false; // source player didn't read the chapter, don't trigger this ability
                    }
                    break;

                    case ControlType.DontControl:
                    {
                        if(abilityEventData.SourceController == abilityEventData.TriggerController)
                            return false; // source player read the chapter, don't trigger this ability
                    }
                    break;
                }
            }

            return true;
		}

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // For a card titled X this yields "When X reads a chapter,", followed by an optional
            // conditions clause.
            sb.AppendFormat("When {0} reads a chapter,", card.Title);

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // filter
            var filter = abilityData.Filter;

            // The subject comes from the filter, and the filter is passed to
            // DescriptionGenerator.GetSubject without a null test here.
            sb.AppendFormat("Whenever {0}", Model.DescriptionGenerator.GetSubject(filter, "card", false));
            sb.AppendFormat(" reads a chapter,");

            // condition
            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                sb.AppendFormat(" {0},", Model.DescriptionGenerator.GetConditions(card, abilityData.Conditions));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a fixed phrase, whatever the card or filter.
        /// </summary>
        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            return "that creature";
        }
	}
}
