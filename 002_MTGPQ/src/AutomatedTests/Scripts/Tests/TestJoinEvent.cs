/*
 * Joins the given game event on the backend and asserts that the request succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MTGPQ.Service;
using MTGPQ.Model;
using MTGPQ;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{
    public class TestJoinEvent : MonoBehaviour
    {
        public static IEnumerator JoinEvent(GameEvent gameEvent)
        {
            TestContext.Log("Joining : " + gameEvent.Name);

            // The service enumerator is advanced once per frame until it finishes, and Current
            // then holds the final request status that is checked below.
            var request = EventService.JoinEvent(gameEvent.Id);
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "requestStatus.State == ServiceRequestStatusState.Success");
        }
    }
}
