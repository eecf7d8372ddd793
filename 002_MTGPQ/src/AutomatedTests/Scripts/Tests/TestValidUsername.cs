/*
 * Sets the player name through the backend and asserts success, using one fixed name for the
 * primary account and another for the secondary.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Data;
using UnityEngine;
using MTGPQ.Service;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{

    public class TestValidUsername : MonoBehaviour
    {
        [SerializeField] private bool _useSecondaryAccount = false;

        IEnumerator Start()
        {
            yield return StartCoroutine(EnterValidUsername(_useSecondaryAccount));
            
            IntegrationTest.Pass();
        }

        public static IEnumerator EnterValidUsername(bool useSecondaryAccount = false)
        {
            // The flag only chooses the name and switches no account, so the caller must already
            // be logged in as the intended account.
            var request = ProfileService.SetPlayerName(useSecondaryAccount
                ? "AlternativeKitten"
                : "TinyKitten");
            while (request.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");
        }
    }
}
