/*
 * Passes when at least one creature subtype is carried by the threshold number of creatures among
 * the cards a filter picks. Check counts, for each subtype, how many creature cards from
 * AbilityUtils.GetCardsFromLocation carry it. It succeeds at the first count that reaches the
 * threshold. GetDescription describes the requirement for the player or the opponent.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.CardsShareSameSubtype)]
    public class CardsShareSubtypeCondition : Conditions.ConditionBase
    {
        public CardsShareSubtypeCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData filter = pConditionData.Filter;
            // With no filter or Count the condition passes, yet a filter that finds no subtypes
            // below returns false.
            if (filter == null || filter.Count == null)
            {
                return true;
            }

            // A Count below 1 is raised to 1, so then a single creature with any subtype is
            // enough.
            int count = Mathf.Max(1, filter.Count.Value);

            var cards = AbilityUtils.GetCardsFromLocation(pAbilityEventData, pConditionData.Filter, GameController);
            var subtypes = new Dictionary<CardSubType, int>();
            for (int i = 0; i < cards.Count; i++)
            {
                var c = cards[i];
                if (c != null)
                {
                    // Only non-null creature cards with a subtype list add to the counts.
                    if (c.SubTypes != null && c.IsCreature)
                    {
                        for (int j = 0; j < c.SubTypes.Count; j++)
                        {
                            CardSubType subtype = c.SubTypes[j];
                            int subTypeCount = 0;
                            // A missing key leaves subTypeCount at 0, so the first sighting stores
                            // 1; repeats on one card each add 1.
                            if (subtypes.TryGetValue(subtype, out subTypeCount))
                            {
                                subtypes[subtype] = subTypeCount + 1;
                            }
                            else
                            {
                                subtypes.Add(subtype, subTypeCount + 1);
                            }
                        }
                    }
                }
            }

            if (subtypes.Count > 0)
            {
                foreach (var st in subtypes)
                {
                    // For example, threshold 3 with three Goblin creatures gives Goblin 3 and
                    // returns true; an empty tally returns false.
                    if (st.Value >= count)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            if (pConditionData != null && pConditionData.Filter != null && pConditionData.Filter.Count != null)
            {
                bool isDontControl = pConditionData.Filter.ControlType == ControlType.DontControl;

                string name = string.Empty;
                if (isDontControl)
                {
                    name = "opponent's Deck";
                }
                else
                {
                    name = "your Deck";
                }

                var count = pConditionData.Filter.Count.Value;

                string subType = string.Empty;
                // Singular or plural follows the raw Count, so 0 and 1 both read "subtype".
                if (count <= 1)
                {
                    subType = string.Format("{0} subtype", count);
                }
                else
                {
                    subType = string.Format("{0} subtypes", count);
                }

                return string.Format("{0} share {1}", name, subType);
            }
            return string.Empty;
        }
    }
}
