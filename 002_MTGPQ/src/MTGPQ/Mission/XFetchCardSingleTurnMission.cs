/*
 * Changes which log entries the inherited draw-mission scan counts: cards moved out of the library
 * into hand or onto the battlefield, instead of CardDrawn entries.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XFetchCardSingleTurn})]
    public class XFetchCardSingleTurnMission : XDrawCardSingleTurnMission {

        protected override bool IsEntryTriggerType(BattleLogEntry pEntry)
        {
            bool returnValue = false;
            if (pEntry.EntryType == BattleLogEntryType.MoveCard) {
                // Moves from the library to any other location do not count, and neither do moves
                // into hand or battlefield from anywhere else.
                if (pEntry.SourceLocation == LocationType.Library && (pEntry.DestinationLocation == LocationType.Hand || pEntry.DestinationLocation == LocationType.Battlefield)) {
                    returnValue = true;
                }
            }
            return returnValue;
        }
    }
}
