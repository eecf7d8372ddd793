/*
 * Narrows the shared move-card mission to cards the given player moved out of a graveyard into
 * hand or onto the battlefield.
 */
using UnityEngine;

using MTGPQ.Data;
using MTGPQ.Service;

namespace MTGPQ.Mission {
    [MissionResolver(new ObjectiveType[]{ ObjectiveType.XMoveCardFromGraveyardToHandOrBattlefieldSingleFight })]
    public class XMoveCardFromGraveyardToHandOrBattlefield : XMoveCardToFromBase{

        protected override bool Verify(BattleLogEntry pEntry, MTGPQ.Model.Player pPlayer)
        {
            // All four tests must hold; a graveyard move to any other location, or one made by
            // another player, does not count.
            return (pEntry.EntryType == BattleLogEntryType.MoveCard && pEntry.SourcePlayer == pPlayer && pEntry.SourceLocation == LocationType.Graveyard &&
                   (pEntry.DestinationLocation == LocationType.Battlefield || pEntry.DestinationLocation == LocationType.Hand));
        }
    }
}
