/*
 * Schedules a refresh of VIP subscription data for the moment a VIP segment tag expires. Start
 * waits frame by frame for the user profile to exist, then reschedules on every OnInfoUpdated.
 * When the timer fires, it waits until no generic popup is showing and the presentation is in
 * UpgradeVaultState. It then clears the cached segment tags and queues a VIP period request
 * followed by a segment request. Once the segment request completes, vault and activity log items
 * are refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Service
{
    public class ProfileSegmentService : MonoBehaviour
    {

        /// <summary>
        /// Handle of the pending timer coroutine. It is stopped and cleared on each reschedule.
        /// </summary>
        protected Coroutine m_pSegmentUpdate;

        protected IEnumerator Start()
        {
            Debug.Log("[ProfileSegmentService] Wait Start");

            // Waiting the profile initialized
            while (ApplicationContextProxy.UserProfile == null)
            {
                yield return null; // try in the next frame
            }
            Debug.Log("[ProfileSegmentService] Trigger Initialized");
            // Watch for update
            ApplicationContextProxy.UserProfile.OnInfoUpdated += OnInfoUpdate;
        }

        protected void OnInfoUpdate()
        {
            RescheduleSegmentUpdate();
        }

        /// <summary>
        /// Only tags named "VIP" with an expiry still in the future start a timer. Expired tags are
        /// ignored.
        /// </summary>
        protected void RescheduleSegmentUpdate()
        {
            if (m_pSegmentUpdate != null)
            {
                StopCoroutine(m_pSegmentUpdate);
                m_pSegmentUpdate = null;
            }
            Debug.Log("[ProfileSegmentService] RescheduleSegmentUpdate");

            foreach (PlayerSegmentTag playerSegmentTags in ApplicationContextProxy.UserProfile.GetPlayerSegmentTags())
            {
                if (playerSegmentTags.GetSegment() == "VIP")
                {
                    // For example, an expiry 90 seconds after NetworkTime.UtcTime() gives a
                    // 90-second wait.
                    TimeSpan pExpireAt = playerSegmentTags.GetExpireAt() - NetworkTime.UtcTime();
                    if (pExpireAt.TotalSeconds > 0)
                    {
                        m_pSegmentUpdate = StartCoroutine(SegmentUpdate((float)pExpireAt.TotalSeconds));
                    }
                }
            }
        }

        protected IEnumerator SegmentUpdate(float fWaitTime)
        {
            Debug.Log("[ProfileSegmentService] SegmentUpdate updates in " + fWaitTime + "s");
            // Real-time waiting is not affected by Time.timeScale.
            yield return new WaitForSecondsRealtime(fWaitTime);

            while (true)
            {
                // A null or empty state name means no popup is open. The check repeats every frame
                // until that holds.
                string sCurrentPopupStateName = ApplicationContextProxy.GenericPopupPresentation.Presentation.GetCurrentStateName();
                if (String.IsNullOrEmpty(sCurrentPopupStateName))
                    break;
                yield return null;
            }

            // Refresh subscription information from database
            string sCurrentStateName = ApplicationContextProxy.PresentationHostComponent.Presentation.GetCurrentStateName();
            // Wait until the vault upgrade state is shown
            while (sCurrentStateName != $"{typeof(UpgradeVaultState)}")
            {
                sCurrentStateName = ApplicationContextProxy.PresentationHostComponent.Presentation.GetCurrentStateName();
                yield return null;
            }
            Debug.Log("[ProfileSegmentService] SegmentUpdate updating...");
            ApplicationContextProxy.UserProfile.ResetPlayerSegmentTagsStringCached();
            var backendService = ApplicationContextProxy.BackendServiceRequestRepo;

            Debug.Log("[ProfileSegmentService] refresh subscriptions...");
            var updateProfileService = ServiceRequestFactory.CreateFactory(ProfileService.UpdateVipPeriods);
            
            int iSubscriptionRequestId = backendService.QueueBackendServiceRequest("Service_Profile_Retrieve", updateProfileService, new BackendServiceRequestSettings(true, false, -1, null, blockSimilar:false)
                {AllowCancelOnError = true, ShowWaitingPopup = true});
            // The segment request is queued only after the subscription request has completed, so
            // the two run one after the other.
            while (!backendService.IsBackendServiceRequestCompleted(iSubscriptionRequestId))
            {
                yield return null;
            }

            Debug.Log("[ProfileSegmentService] request segments...");
            var updateSegmentService = ServiceRequestFactory.CreateFactory(ProfileService.UpdateProfileSegment);

            int iSegmentRequestId = backendService.QueueBackendServiceRequest("Service_Profile_Retrieve", updateSegmentService, new BackendServiceRequestSettings(true, false, -1, null, blockSimilar: false)
                { AllowCancelOnError = true, ShowWaitingPopup = true });
            // A separate coroutine waits on the same request and does the refresh, so the refresh
            // still happens if this timer coroutine is stopped by a reschedule.
            StartCoroutine(WaitSegmentsUpdate(backendService, iSegmentRequestId));

            while (!backendService.IsBackendServiceRequestCompleted(iSegmentRequestId))
            {
                yield return null;
            }            
        }

        /// <summary>
        /// Refreshes vault and activity log items once the given request id reports completed.
        /// </summary>
        protected IEnumerator WaitSegmentsUpdate(BackendServiceRequestRepo backendServiceRequestRepo, int iSegmentRequestId)
        {
            while (!backendServiceRequestRepo.IsBackendServiceRequestCompleted(iSegmentRequestId))
            {
                yield return null;
            }            
            Utilities.GameUtility.RefreshVaultItems();
            Utilities.GameUtility.RefreshActivityLogItems();
        }
    }
}
