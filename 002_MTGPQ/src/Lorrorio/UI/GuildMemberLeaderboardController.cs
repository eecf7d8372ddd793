/*
 * Fills guild member leaderboard rows. Each GuildMemberLeaderboardItem gets its entry and its
 * zero-based list index, and the row turns that index into a rank.
 */
using MTGPQ.Guilds;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.UI
{
    public class GuildMemberLeaderboardController : ListViewController<GuildMemberLeaderboard>
    {
        protected override void Assign(ListViewItemBase item, int index)
        {
            if (item is GuildMemberLeaderboardItem)
            {
                GuildMemberLeaderboardItem memberLeaderboard = item as GuildMemberLeaderboardItem;
                memberLeaderboard.SetGuildMember(_data[index], index);
            }
        }
    }
}
