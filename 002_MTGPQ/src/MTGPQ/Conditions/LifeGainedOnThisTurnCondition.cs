/*
 * Decides whether the players picked by the condition's filter and source type have together been
 * healed during the latest battle-log turn by an amount that satisfies the filter's count. It
 * reads the shared CombatLog singleton. It sums TargetHealed over every entry in every phase of
 * that turn whose target player matches, then hands the total to the filter's count comparison.
 * The description text is empty.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Controller;
using MTGPQ.Abilities;


namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.LifeGainedOnThisTurn)]
    public class LifeGainedOnThisTurnCondition : ConditionBase
    {
        public LifeGainedOnThisTurnCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            CombatLog log = CombatLog.Instance;
            if (log == null) //battle log not set up
            {
                return false;
            }
            int lifegainedThisTurnCount = 0;
            // The last turn index, TurnsCount - 1, is the current turn; with three logged turns it
            // reads index 2.
            BattleLogTurn turn = log.GetTurn(log.TurnsCount - 1);
            if (turn != null)
            {
                List<PlayerController> players = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, pConditionData.Filter, pConditionData.SourceType, GameController);
                // A player who appears twice in the list has their healing added twice, since each
                // pass walks the whole turn.
                foreach (PlayerController player in players)
                {
                    foreach (BattleLogPhase phase in turn.Phases)
                    {
                        foreach (BattleLogEntry entry in phase.Entries)
                        {
                            if (entry.TargetPlayer != null && entry.TargetPlayer == player.Player)
                            {
                                lifegainedThisTurnCount += entry.TargetHealed;
                            }
                        }
                    }
                }
            }
            // Without a count comparison there is nothing to test the total against, so the
            // condition fails.
            if (pConditionData == null || pConditionData.Filter == null || pConditionData.Filter.Count == null) {
               return false;
            }
            return pConditionData.Filter.Count.Check(lifegainedThisTurnCount);
        }
        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            return string.Empty;
        }
    }
}
