/*
 * Reports whether auto-casting is switched on for the ability's own card, or for every card a
 * filter picks. Check fails outright when the condition has no filter.
 */
using UnityEngine;

using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Model;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.AutoCastEnabled)]
    public class AutoCastEnabledCondition : Conditions.ConditionBase
    {
        public AutoCastEnabledCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            if (pConditionData.Filter != null)
            {
                if (pConditionData.SourceType == SourceType.This)
                {
                    var sourceCardModel = pAbilityEventData.SourceCard;
                    // A missing source card, or one without a Castable, gives false.
                    if (sourceCardModel != null && sourceCardModel.Castable != null)
                    {
                        return sourceCardModel.Castable.AutoCastEnabled;
                    }
                }
                else
                {
                    var cards = AbilityUtils.GetCardsFromLocation(pAbilityEventData, pConditionData.Filter, GameController);
                    // A null or empty card list gives false. Otherwise every card needs a Castable
                    // with AutoCastEnabled; the loop keeps going after a failure, but the result
                    // stays false.
                    if (cards != null && cards.Count > 0)
                    {
                        bool result = true;
                        foreach (var c in cards)
                        {
                            if (c.Castable == null || !c.Castable.AutoCastEnabled)
                            {
                                result = false;
                            }
                        }
                        return result;
                    }
                }
            }
            return false;
        }

        public override string GetDescription(CardData card, ConditionData conditionData)
        {
            // No text is produced for this condition.
            return string.Empty;
        }
    }
}
