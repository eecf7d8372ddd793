/*
 * Writes breadcrumb log lines to Crashlytics. Start queues Crashlytics initialization on the
 * Firebase dispatcher and subscribes to presentation run events, and OnDestroy unsubscribes and
 * shuts the bridge down. Analytics events passed to LogTrackMixpanelEvent and each run of
 * presentation states are each logged as one string.
 */
using UnityEngine;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Utilities;
using Lorrorio.Mixpanel;
using Lorrorio.Core;
using Lorrorio.FabricCrashlytics;
using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Service
{
    public class CrashlyticsManager : IndestructibleSingletonBehaviour<CrashlyticsManager>
    {
        void Start()
        {
            Debug.Log("CrashlyticsManager started!");
            Debug.Log("FirebaseManager.AddActionToQueue: CrashlyticsBridge.Initialize");
            //The Crashlytics initialization needs to be on Firebase dispatcher
            FirebaseManager.AddActionToQueue(CrashlyticsBridge.Initialize);

            RunSubPresentation.OnRunEvent += RunSubPresentation_OnRunEvent;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            RunSubPresentation.OnRunEvent -= RunSubPresentation_OnRunEvent;
            CrashlyticsBridge.OnDestroy();
        }

        /// <summary>
        /// An event Win with Level 3 and Gold 10 is logged as ##Win##, a newline, then
        /// &gt;&gt;Level[3], Gold[10]&lt;&lt;. A separating comma is added only once one property
        /// has already been written.
        /// </summary>
        public void LogTrackMixpanelEvent(MixpanelEvent mpEvent)
        {
            string sProperties = string.Empty;

            foreach(KeyValuePair<string, IMixpanelProperty> p in mpEvent.PropertiesRaw)
            {
                sProperties = string.Format("{0}{1}[{2}]", sProperties == string.Empty ? sProperties : sProperties+", ", p.Key, p.Value.GetPropertyValue());
            }
                
            sProperties = string.Format("##{0}##\n>>{1}<<", mpEvent.Name, sProperties);
            CrashlyticsBridge.Log(sProperties);
        }

        private void RunSubPresentation_OnRunEvent(string[] vStates)
        {
            // An empty state list logs nothing; otherwise the states are joined as [A] [B] with a
            // trailing space.
            if(vStates.Length > 0)
            {
                string sState = string.Empty;

                foreach(string sLoopState in vStates)
                {
                    sState = sState + "[" + sLoopState + "] ";
                }

                CrashlyticsBridge.Log(string.Format("RunSubPresentation: " + sState));
            }
        }
    }
}
