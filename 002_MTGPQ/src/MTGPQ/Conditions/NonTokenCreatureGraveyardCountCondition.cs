/*
 * Counts non-token creatures across the graveyards of the players chosen by the filter and source
 * type, then tests that total with the filter's count comparison. A player entry missing its
 * player or graveyard adds nothing instead of throwing. The description is empty.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Abilities;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.NonTokenCreatureGraveyardCount)]
    public class NonTokenCreatureGraveyardCountCondition : ConditionBase
    {
        public NonTokenCreatureGraveyardCountCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            if (pConditionData.Filter == null)
            {
                return false;
            }
            FilterData filterData = pConditionData.Filter;
            if (filterData == null)
            {
                return false;
            }
            List<PlayerController> players = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, 
                pConditionData.Filter,
                pConditionData.SourceType,
                GameController);
            int creaturesCount = 0;
            foreach (PlayerController player in players)
            {
                if (player != null && player.Player != null && player.Player.Graveyard != null)
                {
                    // The graveyard's creatures are copied into a new list before the walk, so the
                    // loop iterates over its own list.
                    List<Creature> creatures = new List<Creature>(player.Player.Graveyard.GetCreatures());
                    foreach (Creature creature in creatures)
                    {
                        if (!creature.IsToken)
                        {
                            creaturesCount++;
                        }
                    }
                }
            }
            // Example: graveyards holding two non-token creatures and one token give a count of 2.
            return filterData.Count.Check(creaturesCount);
        }

        public override string GetDescription(CardData card, ConditionData conditionData)
        {
            return string.Empty;
        }
    }
}
