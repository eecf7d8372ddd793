/*
 * Plays every encounter of the first plane as a win with all its objectives. It then marks each
 * tutorial step complete on the local profile and sends the flags with SetTutorial. Encounters run
 * one after another in list order, and each one's start request is awaited and asserted before its
 * end request is sent.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using UnityEngine;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;
using Opencoding.Console;

namespace AutomatedTests.Scripts.Tests
{
    public class TestTutorial : MonoBehaviour
    {
        IEnumerator Start()
        {
            var planes = ApplicationContextProxy.UserProfile.Progression.GetPlanes();
            var encounters = planes[0].GetEncounters();
            foreach (var encounter in encounters)
            {
                // The planeswalker and deck are set on the encounter object before StartEncounter,
                // which receives only the encounter.
                encounter.SelectedPlaneswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
                encounter.SelectedDeck = ApplicationContextProxy.UserProfile.CurrentDeck;
                var request = GameService.StartEncounter(encounter);
                while (request.MoveNext())
                {
                    yield return null;
                }

                IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

                // Passing true with the full objective list reports the encounter as won with
                // every objective met.
                request = GameService.EndEncounter(encounter, ApplicationContextProxy.UserProfile.CurrentPlaneswalker, encounter.GetObjectives(), true);
                while (request.MoveNext())
                {
                    yield return null;
                }

                IntegrationTest.Assert(request.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");
            }

            //Finish tutorial
            ApplicationContextProxy.UserProfile.Tutorials.CompletedNissaTrials = true;
            ApplicationContextProxy.UserProfile.Tutorials.ClaimedFirstBoosterPack = true;
            ApplicationContextProxy.UserProfile.Tutorials.CompletedDeckBuildingFTUE = true;
            ApplicationContextProxy.UserProfile.Tutorials.CompletedDuplicateCardsFTUE = true;
            ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE = true;
            ApplicationContextProxy.UserProfile.Tutorials.CompletedThemedDeckFTUE = true;
            ApplicationContextProxy.UserProfile.ModifiedTutorial = true;

            var tutorialRequest = ProfileService.SetTutorial();
            while (tutorialRequest.MoveNext())
            {
                yield return null;
            }

            IntegrationTest.Assert(tutorialRequest.Current.State == MTGPQ.Service.ServiceRequestStatusState.Success, "Backend call failed");

            IntegrationTest.Pass();
        }
    }
}
