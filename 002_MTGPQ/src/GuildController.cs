using MTGPQ.Guilds;
using MTGPQ.View;
using UnityEngine;

// Controller of the guilds' screen: the player's guild and which of the screen's panels shows.
public class GuildController : MonoBehaviour
{
    public Guild PlayerGuild { get { return ApplicationContextProxy.UserProfile.PlayerGuild; } }

    // The guild whose profile the screen shows
    public Guild ProfileGuild { get; private set; }

    public bool ShowingGuildProfileScreen { get; private set; }
    public bool ShowingGuildManagementScreen { get; private set; }
    public bool ShowingPopupScreen { get; private set; }

    public void GetPlayerGuildData()
    {
        StartCoroutine(GuildsNetworkDispatcher.GetPlayerGuild(ApplicationContextProxy.UserProfile.ProfileId, OnGetPlayerGuildSuccess, OnGetPlayerGuildFailure, false));
    }

    public void ShowGuildProfile(Guild guild)
    {
        ProfileGuild = guild;
        ShowingGuildProfileScreen = guild != null;
        UpdateViews();
    }

    // The guild's leader changed while the player was away: the player is told through the guild's chat (no chat service here: it is logged).
    public static void SendLeaderChangedMessage()
    {
        Guild guild = ApplicationContextProxy.UserProfile.PlayerGuild;
        Debug.Log("[Guilds] the leader of " + (guild != null ? guild.Name : string.Empty) + " changed");
    }

    private void OnGetPlayerGuildSuccess(GetPlayerGuildResponse response)
    {
        ApplicationContextProxy.UserProfile.SetPlayerGuild(response.Guild);
        UpdateViews();
    }

    private void OnGetPlayerGuildFailure(int errorStatusCode)
    {
        // 404: the player has no guild
        if (errorStatusCode == 404)
        {
            ApplicationContextProxy.UserProfile.SetPlayerGuild(null);
        }
        UpdateViews();
    }

    private void UpdateViews()
    {
        foreach (GuildViewBase view in GetComponentsInChildren<GuildViewBase>(true))
        {
            view.UpdateView();
        }
    }
}
