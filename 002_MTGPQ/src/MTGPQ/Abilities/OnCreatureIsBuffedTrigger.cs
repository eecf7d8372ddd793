/*
 * Decides whether a card-is-buffed event fires an ability, and builds the rules text for it.
 * CheckThis covers the case where the ability's own card is buffed, and CheckAny covers a buff on
 * any card that passes the ability's filter. Both read the same AbilityEventData fields:
 * SourceCard (the ability's card), TriggerCard (the buffed card) and ContextCard. ExtraBoolValue,
 * when set, makes both checks reject a buff whose context card is the source card itself. The two
 * description methods each produce one opening clause that ends with a comma.
 */
using System.Text;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver( TriggerType.OnCreatureIsBuffed )]
    public class OnCreatureIsBuffedTrigger
        : TriggerBase
    {
        public OnCreatureIsBuffedTrigger()
            : base()
        {
        }

        protected override bool CheckThis( AbilityEventData abilityEventData, AbilityData abilityData )
        {
            // Cards are matched by StaticID here, not by reference, so a context card that is
            // another instance with the same StaticID also blocks the trigger. If SourceCard or
            // ContextCard is null, the event fires.
            if (abilityEventData.SourceCard != null && abilityData.ExtraBoolValue == true && abilityEventData.ContextCard != null && abilityEventData.ContextCard.StaticID == abilityEventData.SourceCard.StaticID)
            {
                return false;
            }

            return true;
        }

        protected override bool CheckAny( AbilityEventData abilityEventData, AbilityData abilityData )
        {
            // With no filter, the event always fires. The ExtraBoolValue check below is then never
            // reached, so this path cannot exclude self-buffs.
            if (abilityData.Filter == null)
            {
                return true;
            }

            if (abilityData.Filter.ExcludeSelf == true && abilityEventData.TriggerCard == abilityEventData.SourceCard)
            {
                return false;
            }

            // Unlike CheckThis, this compares card references rather than StaticIDs.
            if ( abilityData.ExtraBoolValue == true && abilityEventData.SourceCard == abilityEventData.ContextCard )
            {
                return false;
            }

            if (abilityData.Filter.Counters != null)
            {
                // A counter requirement cannot be met without a buffed card, so the event is
                // rejected.
                if (abilityEventData.TriggerCard == null)
                {
                    return false;
                }

                Model.Stats stats = abilityEventData.TriggerCard.GetComponent<Model.Stats>();
                if (abilityData.Filter.Counters.Check(stats.Counters) == false)
                {
                    return false;
                }
            }

            // LocationType.None means the filter puts no limit on where the buffed card is.
            if (abilityData.Filter.LocationType != LocationType.None &&
                abilityData.Filter.LocationType != abilityEventData.TriggerCard.Location)
            {
                return false;
            }

            // The general filter match runs last, after all the cheaper rejections above.
            if (this.CardMatchesFilter( abilityEventData.TriggerCard, abilityData.Filter, abilityEventData ) == false)
            {
                return false;
            }

            return true;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat( "When {0} is buffed,", card.Title );

            // With one condition, the result reads "When <Title> is buffed, <conditions>,".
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

            // The subject phrase comes from the filter with "card" as the fallback noun, for
            // example "Whenever <subject> is buffed,".
            stringBuilder.AppendFormat( "Whenever {0}", Model.DescriptionGenerator.GetSubject( filter, "card", false ) );
            stringBuilder.AppendFormat( " is buffed," );

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                stringBuilder.AppendFormat( " {0},", Model.DescriptionGenerator.GetConditions( card, abilityData.Conditions ) );
            }

            return stringBuilder.ToString();
        }

        public override string GetTriggerSubject(CardData card, AbilityData abilityData)
        {
            // The same phrase is returned for every card and ability.
            return "the buffed creature";
        }
    }
}
