/*
 * Sums ReinforceCount over every Reinforced component on the chosen cards and tests the total with
 * the filter's count comparison. With SourceType.This only the source card is summed. Otherwise
 * cards are gathered from the filter's location, and only those passing CheckCard contribute, each
 * judged against its own controller. The description is empty.
 */
using System.Collections.Generic;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Model;
using MTGPQ.Effects;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.NumberOfReinforcements)]
    public class NumberOfReinforcementsCondition : ConditionBase
    {
        public NumberOfReinforcementsCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {

            // Without a filter there is no count to compare, so the check fails.
            if (pConditionData.Filter == null)
            {
                return false;
            }
            if (pConditionData.SourceType == SourceType.This)
            {
                int reinforcedCount = 0;
                // A card can carry several Reinforced components; two with counts 1 and 2 give a
                // total of 3.
                Reinforced[] reinforced = pAbilityEventData.SourceCard.GetComponents<Reinforced>();
                for (int i = 0; i < reinforced.Length; i++)
                {
                    reinforcedCount += reinforced[i].ReinforceCount;
                }
                return pConditionData.Filter.Count.Check(reinforcedCount);
            } else
            {
                List<Card> targets = AbilityUtils.GetCardsFromLocation(pAbilityEventData, pConditionData.Filter, GameController);
                int reinforcedCount = 0;
                foreach (Card creature in targets)
                {
                    // Each card's own controller is passed as the reference player for the filter
                    // check.
                    if (AbilityUtils.CheckCard(creature, pConditionData.Filter, creature.Controller, pAbilityEventData))
                    {
                        Reinforced[] reinforced = creature.GetComponents<Reinforced>();
                        foreach (Reinforced re in reinforced)
                        {
                            reinforcedCount += re.ReinforceCount;
                        }
                    }
                }
            return pConditionData.Filter.Count.Check(reinforcedCount);
            }
        }

        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            return string.Empty;
        }
    }

}
