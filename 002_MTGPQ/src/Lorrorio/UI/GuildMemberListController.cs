/*
 * Drives the guild member list. Each GuildMemberListItem row gets this controller, its member, its
 * index and whether the local player leads the guild. Kick and promote requests from rows are
 * raised as int events whose listeners are set in the inspector. A per-row flag list is kept in
 * step with the data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using MTGPQ.Guilds;

namespace Lorrorio.UI
{
    public class GuildMemberListController : ListViewController<GuildMember>
    {
        public KickMemberEvent _kickMemberEvent;
        public KickMemberEvent m_pPromoteMemberEvent;
        private List<bool> _isKicking;
        protected override void OnDataChanged(bool dataWasAdded)
        {
            if (!dataWasAdded)
            {
                // When the data is replaced, the flags are rebuilt with one false entry per
                // member.
                _isKicking = new List<bool>(new bool[_data.Count]);
            }
            else
            {
                // When data is appended, only the new entries get a false flag. For example, 5
                // flags and 8 members adds 3 flags.
                for (int i = _data.Count - _isKicking.Count; i > 0; i--)
                {
                    _isKicking.Add(false);
                }
            }
        }
        protected override void Assign(ListViewItemBase item, int index)
        {
            if (item is GuildMemberListItem)
            {
                GuildMemberListItem memberItem = item as GuildMemberListItem;
                memberItem.SetController(this);
                // This is recomputed for every row assigned, and each time it searches the whole
                // member list.
                var isPlayerLeader = PlayerIsCurrentGuildLeader();
                memberItem.SetGuildMember(_data[index], index, isPlayerLeader);
            }
        }

        public void KickMember(int playerTokick)
        {
            if (_kickMemberEvent != null)
            {
                _kickMemberEvent.Invoke(playerTokick);
            }
        }

        public void PromoteMember(int playerTokick)
        {
            if (m_pPromoteMemberEvent != null)
            {
                m_pPromoteMemberEvent.Invoke(playerTokick);
            }
        }


        public bool PlayerIsCurrentGuildLeader()
        {
            // The profile id is parsed as an int. The player counts as leader only if found in the
            // current list with the leader role; otherwise the result is false.
            var playerid = int.Parse(ApplicationContextProxy.UserProfile.ProfileId);
            var player = _data.Find(m => m.Id == playerid);
            if (player != null)
            {
                return player.Role == GuildRole.leader;
            }
            return false;
        }

        /// <summary>
        /// Marked serializable so the event can be set up in the inspector. It carries the int
        /// passed to KickMember or PromoteMember.
        /// </summary>
        [System.Serializable]
        public class KickMemberEvent : UnityEvent<int> { }
    }
}
