/*
 * Passes when the ability's source card currently sits in the location type named by the
 * condition's filter, and describes itself as the target being in that location.
 */
using MTGPQ.Data;
using MTGPQ.Abilities;
using System.Runtime.CompilerServices;
using MTGPQ.Model;
using MTGPQ.Controller;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.Location)]
    public class LocationCondition : ConditionBase
    {
        public LocationCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            Card card = pAbilityEventData.SourceCard;
            // An exact match is required, so a filter location of Any only passes when the card's
            // Location is itself Any.
            return conditionData.Filter.LocationType == card.Location;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filterData = conditionData.Filter;
            return (string.Format("the target is in {0} ", filterData.LocationType.ToString()));
        }
    }
}
