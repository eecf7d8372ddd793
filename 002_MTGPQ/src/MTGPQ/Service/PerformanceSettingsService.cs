/*
 * Applies device performance settings. At startup it restores the stored power-saving choice and
 * sizes the art cache limits by system memory. Power saving selects the lowest quality level with
 * a 30 fps target. Otherwise it selects the highest level, with 60 fps on devices above 1024 MB.
 * Only while power saving is on, a coroutine checks every 0.1 real-time seconds whether the game
 * is loading and drops the frame rate to 15 until loading ends. Loading means a
 * BootLoadingController was found, a backend request is running, or the loading scene is loaded.
 */
using Solmevio.Trigger;
using Solmevio.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MTGPQ.Service
{
    public class PerformanceSettingsService : MonoBehaviour, IService
    {
        /// <summary>
        /// Handle of the running loading-check coroutine. It is stopped before any restart so at
        /// most one loop runs from here.
        /// </summary>
        private UnityEngine.Coroutine m_pLoadingCheck;
        private const string m_sLoadingSceneName = "scene_loading";
        /// <summary>
        /// Kept current by the scene load and unload callbacks and read by IsLoading.
        /// </summary>
        private bool m_bIsLoadingScene = false;
        private BootLoadingController m_pBootLoader;
        private RenrenorLocker m_pLoading;

        private string m_sDebugReason;
        #region PUBLIC METHODS
        public PerformanceSettingsService()
        { }


        #region STARTUP
        /// <summary>
        /// Completes in a single step. Power saving is applied before the art cache limits are set.
        /// </summary>
        public IEnumerator<IServiceRequestStatus> InitializeSettings()
        {            
            ApplyPowerSaving(IsPowerSaving());
            InitArtCacheMax();
            yield return ServiceRequestStatus.Success;
        }

        private bool IsLowMemoryDevice()
        {
            // systemMemorySize is reported in megabytes, so 1024 or less counts as low memory.
            return SystemInfo.systemMemorySize <= 1024; // low memory device whith less 1G Ram
        }

        #endregion

        #region POWER SAVING
        public bool IsPowerSaving()
        {
            // Stored as 1 or 0 under "PowerSaving". A missing key means power saving is off.
            return PlayerPrefs.GetInt("PowerSaving", 0) == 1;
        }

        /// <summary>
        /// Writes the preference without calling PlayerPrefs.Save, then applies it immediately.
        /// </summary>
        public void SetPowerSaving(bool bValue)
        {
            PlayerPrefs.SetInt("PowerSaving", bValue ? 1 : 0);

            ApplyPowerSaving(bValue);
        }

        private void ApplyPowerSaving(bool bValue)
        {
            if (bValue)
            {
                QualitySettings.SetQualityLevel(0); //Set minimal quality
                Application.targetFrameRate = 30;
            }
            else
            {
                // The last index of QualitySettings.names is the highest defined level. On
                // low-memory devices the frame rate target is left as it was, for example 30 after
                // a power-saving period.
                QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);// max setting
                if (!IsLowMemoryDevice())
                    Application.targetFrameRate = 60;
            }
            // The loading check is started when power saving is turned on and stopped when it is
            // turned off.
            SetCheckLoading(bValue);
        }
        #endregion

        #region ARTCACHE
        /// <summary>
        /// Low-memory devices get limits of 50 and 25. All others get 0 for both.
        /// </summary>
        private void InitArtCacheMax()
        {
            if (IsLowMemoryDevice())
            {
                Constants.kArtItemMax = 50;
                Constants.kArtItemReap = 25;
            }
            else
            {
                Constants.kArtItemMax = 0;
                Constants.kArtItemReap = 0;
            }
        }
        #endregion

        #region LOADING SETTINGS

        private void SetCheckLoading(bool bCheck)
        {
            if(m_pLoadingCheck != null)
            {
                StopCoroutine(m_pLoadingCheck);                
            }

            // Unsubscribing first keeps each handler registered at most once, because removing a
            // handler that is not subscribed has no effect.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneUnloaded -= OnSceneUnloaded;

            if (bCheck)
            {
                // The flag restarts as false, so a loading scene that is already open is noticed
                // only when it loads again.
                m_bIsLoadingScene = false;
                SceneManager.sceneLoaded += OnSceneLoaded;
                SceneManager.sceneUnloaded += OnSceneUnloaded;
                m_pLoadingCheck = StartCoroutine(CoroutineCheckLoading());
            }
        }


        private void OnSceneLoaded(Scene arg0, LoadSceneMode arg1)
        {
            if (arg0.name == m_sLoadingSceneName)
            {
                m_bIsLoadingScene = true;
            }
        }

        private void OnSceneUnloaded(Scene arg0)
        {
            if (arg0.name == m_sLoadingSceneName)
            {
                m_bIsLoadingScene = false;
            }
        }

        /// <summary>
        /// The locker id is the first event parameter. A null or empty id is ignored, and the same
        /// applies in OnLoadingFinish.
        /// </summary>
        protected void OnLoadingStart(RenrenorTriggerEvent pEvent)
        {
            string sLockerId = pEvent.GetParam<string>(0);
            if (!string.IsNullOrEmpty(sLockerId))
            {
                m_pLoading.Lock(sLockerId);
            }
        }

        protected void OnLoadingFinish(RenrenorTriggerEvent pEvent)
        {
            string sLockerId = pEvent.GetParam<string>(0);
            if (!string.IsNullOrEmpty(sLockerId))
            {
                m_pLoading.Unlock(sLockerId);
            }
        }

        IEnumerator CoroutineCheckLoading()
        {
            // A fresh locker is created each time the check loop starts.
            m_pLoading = new RenrenorLocker();
            // Captured once. When the loop is started by ApplyPowerSaving this is 30, because the
            // rate is set before SetCheckLoading runs.
            int iOriginalFrameRate = Application.targetFrameRate;

            int iReducedFrameRate = 15;

            CustomYieldInstruction pWaitInstruction = new WaitForSecondsRealtime(0.1f);

            bool bCurrent = false;
            // Searched only once. Unity's null comparison treats the object as gone after it is
            // destroyed, but a loader created later is not found.
            m_pBootLoader = GameObject.FindObjectOfType<BootLoadingController>();

            while (true)
            {
                bool bNew = IsLoading();
                // The frame rate is written only on a transition, so a value set elsewhere between
                // transitions is not overwritten on every tick.
                if(bCurrent != bNew)
                {
                    bCurrent = bNew;
                    if (bNew)
                    {
                        Application.targetFrameRate = iReducedFrameRate;
                    }
                    else
                    {
                        Application.targetFrameRate = iOriginalFrameRate;
                    }
                }

                yield return pWaitInstruction;
            }
        }

        /// <summary>
        /// Checks the sources in order and stops at the first that reports loading. m_sDebugReason
        /// is cleared on each call.
        /// </summary>
        private bool IsLoading()
        {
            bool bLoading = false;
            m_sDebugReason = null;

            if (!bLoading)
            {
                if (m_pBootLoader != null)
                {
                    bLoading = true;
                }
            }

            if (!bLoading)
            {
                if (ApplicationContextProxy.Backend.IsRunningRequest())
                {
                    bLoading = true;
                }
            }

            if (!bLoading)
            {
                if (m_bIsLoadingScene)
                {
                    bLoading = true;
                }
            }
            return bLoading;
        }

        /// <summary>
        /// Calls to this method are kept only when the SHOW_LOADING_STATE symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("SHOW_LOADING_STATE")]
        private void SetLoadingReason(string sReason)
        {
            m_sDebugReason = sReason;
        }


        #endregion
        #endregion
    }
}
