/*
 * Fetches the player's guild through a generic backend request sub-presentation, stores the result
 * on the user profile and then sends the flow back to the parent state. Resolve runs the request,
 * tracks the guild status and updates the profile. CheckTransition has no conditions and returns a
 * parent target on every pass.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ;
using MTGPQ.Guilds;
using MTGPQ.Service;
using UnityEngine;

public class PlayerGuildState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationHostComponent _genericServiceRequestPresentation;

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        var status = new FlowExecutionStatus();
        const string titleLocalizationString = "Guilds_RetrievingGuildData";

        while (true)
        {
            yield return status.SetReady();

            var guildFactory = ServiceRequestFactory.CreateFactory(GuildService.GetPlayerGuildData);
            // The request offers retry or cancel on error and lists 404 as a status to treat as
            // success, so a 404 reply ends the sub-presentation in the same way as a success.
            var guild = RunSubPresentation.Create(_genericServiceRequestPresentation)
                .AddParameter("layout", "ErrorRetryCancel")
                .AddParameter("RequestFactory", guildFactory)
                .AddParameter("AllowCancelOnError", true)
                .AddParameter("ShowingWaitingPopup", true)
                .AddParameter("TreatErrorsAsSuccess", new List<int>() { 404 })
                .AddParameter("Text", Lorrorio.Localization.Localization.GetString(titleLocalizationString))
                .Run("GenericBackendServiceRequestState");
            yield return status.SetWait(guild);

            var serviceStatus = guild.Current.GetData<ServiceRequestStatus>("ServiceRequestStatus");
            var guildResponse = serviceStatus.Payload as GetPlayerGuildResponse;
            // The payload counts only when it is a GetPlayerGuildResponse with a non-null Guild; a
            // success carrying anything else falls through to the no-guild branch.
            var hasGuild = guildResponse != null && guildResponse.Guild != null;

            if (serviceStatus.State == ServiceRequestStatusState.Success && hasGuild)
            {
                MixpanelManager.Instance.TrackGuildStatus(guildResponse.Guild.Id.ToString(), false);
                ApplicationContextProxy.UserProfile.SetPlayerGuild(guildResponse.Guild);

                if (guildResponse.Guild.HasLeaderChanged)
                {
                    // Sent only when the backend flags a leader change, and only after the guild
                    // has been stored on the profile.
                    GuildController.SendLeaderChangedMessage();
                }
            }
            else if (serviceStatus.State == ServiceRequestStatusState.Success || (serviceStatus.Error != null && serviceStatus.Error.StatusCode == 404))
            {
                // User does not have a guild (404 was the response)
                MixpanelManager.Instance.TrackGuildStatus("0", false);
                ApplicationContextProxy.UserProfile.SetPlayerGuild(null);
            }

            // Failures other than 404 match neither branch, so the profile keeps whatever guild it
            // held before.
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();
            // A fresh target is built on each pass and always points at the parent state, so this
            // state returns as soon as it is checked.
            var relativeTarget = new RelativeTarget();

            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");

            yield return status.SetReturn(relativeTarget);
            yield return status.SetBreak();
        }
    }
}
