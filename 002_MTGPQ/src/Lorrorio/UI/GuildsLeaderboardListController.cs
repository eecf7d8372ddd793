/*
 * Fills guild leaderboard rows, giving each GuildsLeaderboardListItem the server leaderboard entry
 * at the same index.
 */
using UnityEngine;
using UnityEngine.Events;
using MTGPQ.Service;

namespace Lorrorio.UI
{
    public class GuildsLeaderboardListController : ListViewController<ServerLeaderboardItem>
    {
        protected override void Assign(ListViewItemBase item, int index)
        {
            if (item is GuildsLeaderboardListItem)
                (item as GuildsLeaderboardListItem).SetLeaderboard(_data[index]);
        }
    }
}
