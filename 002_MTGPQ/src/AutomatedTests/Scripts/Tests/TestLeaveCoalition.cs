/*
 * Removes the logged-in player from the guild whose id is stored in TestContext. It then reads the
 * player's guild data back and asserts that the backend reports no guild.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Service;
using MTGPQ.Guilds;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{

    public class TestLeaveCoalition : MonoBehaviour
    {
        private IEnumerator Start()
        {
            int guildId = FindObjectOfType<TestContext>().GuildId;
            // int.Parse throws if the profile id string is not numeric.
            var request = GuildService.LeaveGuild(guildId, int.Parse(ApplicationContextProxy.UserProfile.ProfileId));
            while (request.MoveNext()) {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == ServiceRequestStatusState.Success, "Backend call failed");

            var guildRequest = GuildService.GetPlayerGuildData();
            while (guildRequest.MoveNext()) {
                yield return null;
            }

            IntegrationTest.Assert(guildRequest.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            object payload = ((ServiceRequestStatus) guildRequest.Current).Payload;
            // The as cast turns a payload of any other type into null, and that also counts as
            // having no guild.
            var response = payload as GetPlayerGuildResponse;
            bool hasGuild = response != null && response.Guild != null;

            IntegrationTest.Assert(hasGuild == false, "has no guild");

            IntegrationTest.Pass();
        }
    }
}
