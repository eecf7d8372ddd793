/*
 * Joins the guild whose id is stored in TestContext.GuildId and requires the reply to be a
 * JoinGuildResponse. It then fetches the player's guild data and asserts that a guild is present.
 * JoinCoalition is static so other tests can chain it, and Start runs it once and passes.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Guilds;
using MTGPQ.Service;
using UnityEngine;

namespace AutomatedTests.Scripts.Tests
{
    public class TestJoinCoalition : MonoBehaviour
    {
        private IEnumerator Start()
        {
            yield return StartCoroutine(JoinCoalition());
            
            IntegrationTest.Pass();
        }
        
        public static IEnumerator JoinCoalition()
        {
            IEnumerator<IServiceRequestStatus> request = GuildService.JoinGuild(FindObjectOfType<TestContext>().GuildId);
            while (request.MoveNext())
            {
                yield return null;
            }
			    
            ServiceRequestStatus requestStatus = (ServiceRequestStatus)request.Current;
            IntegrationTest.Assert(requestStatus.State == ServiceRequestStatusState.Success, "Backend call failed");
            object payload = requestStatus.Payload;

            JoinGuildResponse response = payload as JoinGuildResponse;
            IntegrationTest.Assert(response != null, "response != null");

            // A second request checks membership from the player's guild data, not only from the
            // join reply.
            IEnumerator<IServiceRequestStatus> guildRequest = GuildService.GetPlayerGuildData();
            while (guildRequest.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(guildRequest.Current.State == ServiceRequestStatusState.Success, "Backend call failed");
            object guildPayload = ((ServiceRequestStatus)guildRequest.Current).Payload;
            GetPlayerGuildResponse guildResponse = guildPayload as GetPlayerGuildResponse;
            // Both the response and its Guild must be non-null; a payload of another type counts
            // as having no guild.
            bool hasGuild = guildResponse != null && guildResponse.Guild != null;
            
            IntegrationTest.Assert(hasGuild, "has guild");
        }
    }
}
