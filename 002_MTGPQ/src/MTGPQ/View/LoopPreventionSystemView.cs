/*
 * Shows the loop prevention turn timer as a bar that shrinks and fades in once the remaining turn
 * time falls to a configured threshold, with a paused marker while the countdown is not running.
 * It also settles interrupt prompts: the human player's turn shows the confirm popup, while any
 * other turn picks automatically from how many times in a row the interrupt was cancelled.
 * OnEnable reads the threshold and may start a coroutine that pauses the game for a contextual
 * tutorial. The system is looked up again from GameController on each frame and action, and the
 * timer logic is skipped in tutorial encounters.
 */
using UnityEngine;
using System.Collections;
using MTGPQ.Utilities;
using MTGPQ.LoopPrevention;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using System.Collections.Generic;
using Lorrorio.Core;

namespace MTGPQ.View
{
    /// <summary>
    /// Handle the displaying of the Loop Prevention System inside the Game Table
    /// </summary>
    public class LoopPreventionSystemView : MonoBehaviour
    {
        #region Private Members 
        /// <summary>
        /// Configuration key for the threshold; OnEnable falls back to 0 when it is not configured.
        /// </summary>
        private const string LoopPreventionMaxTimeToEnableViewKey = "loop_prevention_max_time_to_enable_view";
        [Header("UI")]
        [SerializeField]
        private RectTransform m_pRemainingTime;
        [SerializeField]
        private GameObject m_pPaused;
        [SerializeField]
        private CanvasGroup m_pCanvasGroup;
        [SerializeField]
        private GameObject m_pConfirmInterruptPopup;
        [SerializeField]
        private float m_fMaxRemainingTimeWidth = 200f;
        [Header("Animation")]
        [SerializeField]
        private float m_fMaxFadeSpeed = 2f;


        /// <summary>
        /// Remaining-turn-time threshold, in the units returned by GetRemainingTurnTime. At or
        /// below it the timer view becomes visible.
        /// </summary>
        private float m_fMaxTimeToEnableView;
        /// <summary>
        /// A count of how many times in a row the interrupt was cancelled
        /// </summary>
        private int m_iLoopCount;

        /// <summary>
        /// Working references that Update, the tutorial coroutine and the button actions reassign
        /// on each use rather than keep from frame to frame.
        /// </summary>
        private LoopPreventionSystem m_UpdateLoopPreventionSystem;
        private float fUpdateRemainingTime;
        private UserProfile pTutorialUpdateUserProfile;
        private LoopPreventionSystem pTutorialUpdateLoopPreventionSystem;
        private CoreTask pTutorialUpdateShowTutorialTask;
        private List<string> lTutorialUpdateContextTutorials;
        #endregion
        #region Protected 
        /// <summary>
        /// Resets the view to transparent and unpaused every time it is enabled and reloads the
        /// threshold. The tutorial watcher starts only while the contextual tutorial is still
        /// pending.
        /// </summary>
        protected virtual void OnEnable()
        {
            m_pRemainingTime.gameObject.SetActive(true);
            m_pCanvasGroup.alpha = 0;
            m_pPaused.gameObject.SetActive(false);
            m_fMaxTimeToEnableView = GameUtility.GetConfigurationValueFloat(LoopPreventionMaxTimeToEnableViewKey, 0f);

            if (CanShowLoopPreventionTutorial())
            {
                StartCoroutine(LoopPreventionTutorialUpdate());
            }
        }

        protected virtual void Update()
        {
            // Hides the popup at the start of every frame. It is shown again further down only
            // while the system waits for a choice on the human player's turn, so it stays hidden
            // in tutorial encounters and above the threshold.
            if (m_pConfirmInterruptPopup != null)
            {
                m_pConfirmInterruptPopup.SetActive(false);
            }
            if (!ApplicationContextProxy.Encounter.IsTutorial)
            {
                m_UpdateLoopPreventionSystem = GetLoopPreventionSystem();
                if (m_UpdateLoopPreventionSystem != null)
                {
                    fUpdateRemainingTime = m_UpdateLoopPreventionSystem.GetRemainingTurnTime();
                    // Above the threshold the bar is held at full width and the canvas fades
                    // toward near zero. Unscaled delta time keeps the fade moving even while
                    // timeScale is 0.
                    if (fUpdateRemainingTime > m_fMaxTimeToEnableView)
                    {
                        m_pRemainingTime.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, m_fMaxRemainingTimeWidth);
                        m_pCanvasGroup.alpha = Mathf.MoveTowards(m_pCanvasGroup.alpha, Mathf.Epsilon, Time.unscaledDeltaTime * m_fMaxFadeSpeed);
                    }
                    else
                    {
                        bool bIsCountDown = m_UpdateLoopPreventionSystem.IsCountdownRunning();
                        m_pPaused.gameObject.SetActive(!bIsCountDown);
                        // The bar shrinks linearly from full width at the threshold to near zero
                        // at no time left. With a threshold of 10 and 4 remaining, InverseLerp
                        // gives 0.6 and the width is Lerp(200, ε, 0.6) ≈ 80.
                        float fRemainingTimeAlphaValue = Mathf.InverseLerp(m_fMaxTimeToEnableView, 0f, fUpdateRemainingTime);
                        float fTurnLineWidth = Mathf.Lerp(m_fMaxRemainingTimeWidth, Mathf.Epsilon, fRemainingTimeAlphaValue);
                        m_pRemainingTime.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, fTurnLineWidth);

                        // Fades toward fully visible while time remains and back toward near zero
                        // once it has run out. A popup shown below overrides this with 1.
                        float fAlphaValue = 0f;
                        //If it has some remaining time
                        if (fUpdateRemainingTime > 0f)
                        {
                            fAlphaValue = Mathf.MoveTowards(m_pCanvasGroup.alpha, 1, Time.unscaledDeltaTime * m_fMaxFadeSpeed);
                        }
                        else
                        {
                            fAlphaValue = Mathf.MoveTowards(m_pCanvasGroup.alpha, Mathf.Epsilon, Time.unscaledDeltaTime * m_fMaxFadeSpeed);
                        }
                        // Play a sound when the countdown Is over
                        if (bIsCountDown && m_UpdateLoopPreventionSystem.IsCountdownOver())
                        {

                            // This runs only while the countdown is still running and reports that
                            // it is over. The countdown is then stopped with that reason.
                            SingletonBehaviour<GameSFXFactory>.Instance.PlayEndCountdown();
                            m_UpdateLoopPreventionSystem.StopCountdown("Countdown Over");
                            Debug.Log("Countdown Over");
                        }
                        if (m_pConfirmInterruptPopup != null)
                        {
                            if (m_UpdateLoopPreventionSystem.IsWaitingPopup())
                            {
                                // Is in the current player turn, display the confirm popup.
                                if (GameController.Instance.GetCurrentPlayerController() == GameController.Instance.GetHumanPlayer())
                                {
                                    m_pConfirmInterruptPopup.SetActive(true);
                                    fAlphaValue = 1f;
                                }
                                else // in other player turn, choose automatically
                                {
                                    // On another player's turn the first prompt in a streak is
                                    // cancelled and the next one is confirmed. Confirming resets
                                    // the count, so the sequence goes 0 → cancel → 1 → confirm →
                                    // 0. Human cancels also raise the count.
                                    bool bAutomaticInterrupt = (m_iLoopCount >= 1);
                                    if (bAutomaticInterrupt)
                                    {
                                        OnConfirmInterrupt();
                                    }
                                    else
                                    {
                                        OnCancelInterrupt();
                                    }
                                }
                            }
                            else
                            {
                                m_pConfirmInterruptPopup.SetActive(false);
                            }
                        }
                        // Written once at the end, so the forced value of 1 for a shown popup wins
                        // over the fade.
                        m_pCanvasGroup.alpha = fAlphaValue;
                    }
                }
            }
        }

        /// <summary>
        /// Get the Loop Prevention system from GameController instane
        /// </summary>
        private LoopPreventionSystem GetLoopPreventionSystem()
        {
            // Returns null when no GameController exists. Update then skips the whole timer logic
            // for that frame.
            if (GameController.Instance != null)
            {
                return GameController.Instance.LoopPreventionSystem;
            }
            return null;
        }
        #endregion
        #region Loop Prevention Tutorial  
        /// <summary>
        /// Check constantly the time remaining for the loop prevention system to determine when to show the tutorial
        /// </summary>
        private IEnumerator LoopPreventionTutorialUpdate()
        {
            // Checks once per frame (the yield null at the bottom) for as long as the component
            // stays enabled.
            while (enabled)
            {
                pTutorialUpdateLoopPreventionSystem = GetLoopPreventionSystem();

                if (pTutorialUpdateLoopPreventionSystem != null)
                {
                    // Half a unit below the view threshold, so the tutorial appears after the
                    // timer has started showing. With a threshold of 10 it triggers at 9.5
                    // remaining.
                    float fMaxTimeToEnableView = m_fMaxTimeToEnableView - 0.5f;
                    float fRemainingTime = pTutorialUpdateLoopPreventionSystem.GetRemainingTurnTime();

                    if (fRemainingTime <= fMaxTimeToEnableView)
                    {

                        // Pause the game and play the tutorial.
                        Time.timeScale = 0;

                        // Particles are hidden for the tutorial and shown again after it, together
                        // with restoring timeScale to 1.
                        GameController.Instance.SetParticleVisibility(false);
                        // The countdown is stopped and the tutorial awaited only when the wrapped
                        // task is valid and Prime succeeds. Otherwise time and particles are
                        // restored at once, and the check repeats on later frames while the
                        // tutorial is still not completed.
                        pTutorialUpdateShowTutorialTask = CoreTask.Wrap(GameController.Instance.TutorialController.ShowLoopPreventionSystemTutorial());

                        if (pTutorialUpdateShowTutorialTask.IsValid() && pTutorialUpdateShowTutorialTask.Prime())
                        {
                            // While the tutorial is being displayed the countdown will stop.
                            pTutorialUpdateLoopPreventionSystem.StopCountdown("LoopPreventionLock");

                            yield return StartCoroutine(pTutorialUpdateShowTutorialTask);
                            // When the tutorial is closed, restart the countdown on the same point that was before the tutorial open.
                            pTutorialUpdateLoopPreventionSystem.StartCountdown("LoopPreventionLock", false);
                        }
                        Time.timeScale = 1;
                        GameController.Instance.SetParticleVisibility(true);

                        // Ends the watcher once the profile records the tutorial as completed.
                        // Until then it keeps watching and can show the tutorial again while time
                        // stays under the trigger.
                        if (!CanShowLoopPreventionTutorial())
                        {
                            yield break;
                        }
                    }
                }
                yield return null;
            }
        }

        /// <summary>
        /// Should only show tutorial if it's not completed, and the player must not be doing the tutorial.
        /// </summary>
        private bool CanShowLoopPreventionTutorial()
        {
            // In a normal encounter, returns true while the profile's completed contextual
            // tutorials lack the name string of the LoopPreventionSystem enum value.
            if (!ApplicationContextProxy.Encounter.IsTutorial)
            {
                pTutorialUpdateUserProfile = ApplicationContextProxy.ApplicationContext.UserProfile;
                lTutorialUpdateContextTutorials = pTutorialUpdateUserProfile.Tutorials.CompletedContextualTutorials;
                return !lTutorialUpdateContextTutorials.Contains(ContextualTutorials.LoopPreventionSystem.ToString());
            }
            return false;
        }
        #endregion

        #region Actions

        /// <summary>
        /// Called by the popup's confirm control and by the automatic choice in Update. Confirming
        /// clears the cancel streak.
        /// </summary>
        public void OnConfirmInterrupt()
        {
            m_UpdateLoopPreventionSystem = GetLoopPreventionSystem();
            m_UpdateLoopPreventionSystem.SetInterruptChoice(true);
            m_iLoopCount = 0;
        }

        /// <summary>
        /// The streak is raised before the choice is passed on. After one cancel, the next
        /// automatic prompt confirms.
        /// </summary>
        public void OnCancelInterrupt()
        {
            m_iLoopCount++;
            m_UpdateLoopPreventionSystem = GetLoopPreventionSystem();
            m_UpdateLoopPreventionSystem.SetInterruptChoice(false);
        }
        #endregion
    }
}
