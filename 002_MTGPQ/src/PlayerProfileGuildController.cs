/*
 * Shows the guild of a profile's player. On Start, a coroutine waits until a user profile has been
 * set, requests that player's guild over the network, and fills in the name, local creation date,
 * top-rank icon, guild icon and visibility label. A success with a guild shows the in-guild panel;
 * a null guild or a failure shows the not-in-guild panel. GetUserProfile falls back to the
 * application's current profile when none was set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ;
using MTGPQ.Guilds;
using MTGPQ.Model;
using Solmevio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Controller for Player Profile page
public class PlayerProfileGuildController : MonoBehaviour
{
    public Guild Guild { get; private set; }

    [SerializeField] private GameObject _inGuild;
    [SerializeField] private RawImage _guildIcon;
    [SerializeField] private RawImage _guildTopIcon;
    [SerializeField] private Text _guildName;
    [SerializeField] private TextMeshProUGUI _guildCreationDate;
    [SerializeField] private TextMeshProUGUI _totalGuildsPoints;
    [SerializeField] private TextMeshProUGUI _bestRankAchieved;
    [SerializeField] private LocalizedTextMeshProUGUI _guildVisibility;
    [SerializeField] private GameObject _notInGuild;
    private UserProfile m_pUserProfile;

    public UserProfile GetUserProfile()
    {
        if (m_pUserProfile == null)
        {
            return ApplicationContextProxy.UserProfile;
        }

        return m_pUserProfile;
    }

    public void SetUserProfile(UserProfile pUserProfile)
    {
        m_pUserProfile = pUserProfile;
    }

    
    
    /// <summary>
    /// The value -1 means not yet parsed. PlayerId parses ProfileId on first use and caches the
    /// result, so a later SetUserProfile call does not change it. A non-numeric ProfileId makes
    /// int.Parse throw.
    /// </summary>
    private int _playerId = -1;
    public int PlayerId
    {
        get
        {
            if (_playerId < 0)
            {
                _playerId = int.Parse(GetUserProfile().ProfileId);
            }

            return _playerId;
        }
    }

    public RawImage GuildTopIcon => _guildTopIcon;

    public void GetPlayerGuildData()
    {
        Scheduler.Execute(CoroutineGetPlayerGuildData());
    }

    private IEnumerator CoroutineGetPlayerGuildData()
    {
        
        // This loop checks the field, not GetUserProfile, so the request starts only after
        // SetUserProfile has supplied a non-null profile.
        while (m_pUserProfile == null)
        {
            yield return null;
        }
        yield return StartCoroutine(GuildsNetworkDispatcher.GetPlayerGuild(GetUserProfile().ProfileId, OnGetPlayerGuildSuccess, OnGetPlayerGuildFailure, true));
    }

    private void OnGetPlayerGuildSuccess(GetPlayerGuildResponse response)
    {
        Guild = response.Guild;

        if (Guild != null)
        {
            _guildName.text = Guild.Name;

            // CreatedAt is parsed with its offset, converted to UTC and then to device local time,
            // so the short date shown follows the player's time zone.
            var creationDate = DateTimeOffset.Parse(Guild.CreatedAt).UtcDateTime.ToLocalTime();
            _guildCreationDate.text = creationDate.ToShortDateString();

            var topIcons = IconFactory.Instance.TopGuildIcons;
            var guildTopTextureIndex = GuildsContext.GetGuildTopTextureIndex(Guild);
            // A negative index means the guild has no top rank; the texture is cleared and the
            // icon hidden.
            if (guildTopTextureIndex < 0)
            {
                GuildTopIcon.texture = null;
            }
            else
            {
                GuildTopIcon.texture = topIcons[guildTopTextureIndex];
            }
            
            GuildTopIcon.gameObject.SetActive(guildTopTextureIndex >= 0);     

            // The icon is requested by its IconId under the icons sub-path.
            ArtManager.RequestRawImageSprite(Guild.IconId, _guildIcon, Constants.kIconsSubPath + Guild.IconId);

            _guildVisibility.SetTextKey(Guild.IsPrivate ? "Guilds_Private" : "Guilds_Public");
        }

        _inGuild.SetActive(Guild != null);
        _notInGuild.SetActive(Guild == null);
    }

    private void OnGetPlayerGuildFailure(int errorStatusCode)
    {
        // A failed request is shown the same way as having no guild.
        Guild = null;

        _inGuild.SetActive(Guild != null);
        _notInGuild.SetActive(Guild == null);
    }

    private void Start()
    {
        GetPlayerGuildData();
    }
}
