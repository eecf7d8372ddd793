/*
 * Tests how many raids the source controller's battlefield recorded in the previous turn against
 * the filter's count comparison. Only SourceType.This is supported; any other source type logs a
 * warning and fails. The description starts with "you raided", adds "no" for an equal-to-zero
 * count, then the subject text. For the DifferenceGreaterEqual comparison it adds wording chosen
 * by the filter's control type, and it ends with "in the previous turn".
 */
using System.Text;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.Abilities;
using UnityEngine;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.RaidCount)]
    public class RaidCountCondition : ConditionBase
    {
        public RaidCountCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            if (conditionData.Filter == null)
            {
                return false;
            }
            FilterData filterData = conditionData.Filter;
            TargetGroup targetGroup = pAbilityEventData.TargetGroup;
            // Only the source's own controller is asked for its raid count.
            if (conditionData.SourceType == SourceType.This)
            {
                int raidsPreviousTurn = pAbilityEventData.SourceController.BattlefieldController.GetRaidsPreviousTurn();
                return (filterData.Count.Check(raidsPreviousTurn));
            }
            else
            {
                Debug.LogWarning(conditionData.SourceType + " not supported for " + GetType().Name);
                return false;
            }
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filterData = conditionData.Filter;
            if (filterData.Count == null)
            {
                return string.Empty;
            }
            StringBuilder desc = new StringBuilder();
            desc.Append("you raided");
            // An Equal comparison against 0 inserts "no" right after "you raided".
            if (filterData.Count != null && filterData.Count.Value == 0 && filterData.Count.ComparisonType == ComparisonType.Equal)
            {
                desc.Append(" no");
            }
            desc.AppendFormat(" {0}", DescriptionGenerator.GetSubject(filterData, "card", false));
//DifferenceGreaterEqual == than/then you case
            if (filterData.Count.ComparisonType == ComparisonType.DifferenceGreaterEqual){
                // Only Control and DontControl add comparison wording; other control types add
                // nothing here.
                switch (filterData.ControlType)
                {
                    case ControlType.Control: //than your opponent
                        desc.Append(" than your opponent");
                        break;
                    case ControlType.DontControl: //then you
                        desc.Append(" then you");
                    break;                    
                }
            }
            desc.Append(" in the previous turn");
            return (string.Format("{0}", desc.ToString()));

        }
    }

}
