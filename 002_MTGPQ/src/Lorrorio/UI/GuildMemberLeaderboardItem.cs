/*
 * Shows one row of a guild member leaderboard. SetGuildMember fills in the rank, name, score and
 * role color, and keeps the entry so the profile button can open that member's player profile.
 * Awake wires up the button, and OpenProfile does nothing until a member has been set.
 */
using MTGPQ.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Guilds;
using MTGPQ.Service;
using Lorrorio.Core;

namespace Lorrorio.UI
{
    public class GuildMemberLeaderboardItem : ListViewItemBase
    {
        [SerializeField]
        private TextMeshProUGUI m_pRankText;
        [SerializeField]
        private Text m_pPlayerName;
        [SerializeField]
        private TextMeshProUGUI m_pPoints;
        [SerializeField]
        private Image m_pRoleImage;
        [SerializeField]
        private Color m_pRoleLeaderColor;
        [SerializeField]
        private Color m_pRoleMemberColor;
        [SerializeField]
        private Button m_pOpenProfile;

        private GuildMemberLeaderboard m_pLeaderboardMemberInfo;

        protected override void Awake()
        {
            if (m_pOpenProfile != null)
            {
                // Creates a click event if the button has none, so that adding the listener does
                // not hit a null event.
                if (m_pOpenProfile.onClick == null)
                    m_pOpenProfile.onClick = new Button.ButtonClickedEvent();
                m_pOpenProfile.onClick.AddListener(OpenProfile);
            }
        }

        private void OpenProfile()
        {
            if (m_pLeaderboardMemberInfo != null)
            {
                int iMemberId = m_pLeaderboardMemberInfo.Member.Id;

                // The member id is turned into a string and compared with the user profile's
                // ProfileId string. Visits to the player's own profile are not tracked.
                bool bIsMe = m_pLeaderboardMemberInfo.Member.Id.ToString() == ApplicationContextProxy.UserProfile.ProfileId;

                if (!bIsMe)
                    SingletonBehaviour<MixpanelManager>.Instance.TrackPlayerProfileVisited();

                GameUtility.DisplayPlayerProfile(iMemberId.ToString());
            }
        }

        public void SetGuildMember(GuildMemberLeaderboard pLeaderboardMemberInfo, int iRank)
        {
            m_pLeaderboardMemberInfo = pLeaderboardMemberInfo;
            // The rank is the list index plus one, so index 0 shows as 1.
            m_pRankText.text = (iRank + 1).ToString();
            m_pPlayerName.text = pLeaderboardMemberInfo.Member.Name;
            m_pPoints.text = pLeaderboardMemberInfo.Score.ToString();

            // Only the leader role gets the leader color; every other role gets the member color.
            if (pLeaderboardMemberInfo.Member.Role == GuildRole.leader)
                m_pRoleImage.color = m_pRoleLeaderColor;
            else
                m_pRoleImage.color = m_pRoleMemberColor;
        }
    }
}
