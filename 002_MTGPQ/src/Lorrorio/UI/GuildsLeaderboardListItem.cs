/*
 * Shows one row of the guild leaderboard. SetLeaderboard displays the name, rank and score, and
 * tints the row when the entry is the player's guild. Clicking the row requests that entry's guild
 * data by account id. When the response arrives, the guild profile opens through the
 * GuildController stored in the list controller's CustomData.
 */
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Service;
using MTGPQ.Guilds;

namespace Lorrorio.UI
{
    public class GuildsLeaderboardListItem : ListViewItemBase
    {
        [SerializeField]
        private TextMeshProUGUI _rank;
        [SerializeField]
        private Text _name;
        [SerializeField]
        private TextMeshProUGUI _score;
        [SerializeField]
        private RawImage _guildIcon;
        [SerializeField]
        private RawImage _guildTopLogo;
        [SerializeField]
        private Color _normalEntry;
        [SerializeField]
        private Color _myGuildEntry;

        private ServerLeaderboardItem _leaderboard;

        public void SetLeaderboard(ServerLeaderboardItem leaderboard)
        {
            _leaderboard = leaderboard;
            _name.text = leaderboard.Name;
            _rank.text = leaderboard.Rank.ToString();
            _score.text = leaderboard.Score.ToString();
            // The first CustomData slot is read as the GuildController. Without custom data, the
            // row color is left as it was.
            if (Controller.CustomData != null && Controller.CustomData.Length > 0)
            {
                Guild guild = (Controller.CustomData[0] as GuildController).PlayerGuild;
                // Entries are matched by guild name, so any entry with the same name as the
                // player's guild gets the highlight color.
                if (guild != null && guild.Name == leaderboard.Name)
                {
                    m_pRowImage.color = _myGuildEntry;
                }
                else
                {
                    m_pRowImage.color = _normalEntry;
                }
            }
        }

        protected override void OnPointerClickCustom(PointerEventData eventData)
        {
            // The request runs as a coroutine on this row, and the profile opens only in the
            // response callback.
            StartCoroutine(GuildsNetworkDispatcher.GetGuildData(_leaderboard.AccountId, OnGetGuildData, null));
        }

        private void OnGetGuildData(GetGuildDataResponse response)
        {
            (Controller.CustomData[0] as GuildController).ShowGuildProfile(response.Guild);
        }
    }
}
