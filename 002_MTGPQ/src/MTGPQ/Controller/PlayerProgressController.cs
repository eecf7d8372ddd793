/*
 * Drives the progress screen shown after play. ShowProgress reveals the panel and draws the
 * player's avatar and XP bar from the profile. With no level-up context it runs
 * ShowProgressCoroutine, which animates each card's XP gain and pours the same deltas into the
 * player bar; with a context it goes straight to LevelUpCoroutine. During the card pass,
 * UpdatePlayerGainExp rolls the bar over and counts levels gained in m_iLevelUpAmount, and a
 * positive count then starts LevelUpCoroutine to list unlock messages and rewards. The skip button
 * only sets m_bSkip, which each animation loop polls so it can jump to its final state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using MTGPQ.View;
using Solmevio.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.Controller
{
    /// <summary>
    /// Per-card XP result read by ShowProgressCoroutine: m_sId is looked up as a collection static
    /// id, m_iExpEarned is subtracted from the card's current XP to get the bar's starting value,
    /// and m_bMastered selects the mastered display.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class CardsExpData
    {
        public string m_sId;
        public int m_iExpEarned;
        public bool m_bMastered;

        /// <summary>
        /// Debugger label; for example, id abc with 30 XP and mastered shows "ID:abc, XP:30
        /// (Mastered)", and the suffix is omitted when not mastered.
        /// </summary>
        public string DebuggerDisplay {
            get {
                return string.Format("ID:{0}, XP:{1}{2}",
                    m_sId,
                    m_iExpEarned,
                    m_bMastered ? " (Mastered)" : string.Empty);
            }
        }
    }

    /// <summary>
    /// Input to ShowProgress. A null m_pLevelupContext selects the animated card XP path, and a
    /// non-null one skips the cards and is passed straight to LevelUpCoroutine. m_iTotalExp feeds
    /// the total counter and is subtracted from the profile XP to rewind the bar before animating.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class PlayerProgressParameters
    {
        public int m_iTotalExp;
        public MagicContext m_pLevelupContext;
        /// <summary>
        /// Starts empty rather than null; ShowProgressCoroutine reverses this list in place when
        /// animating, so the caller's list is left in reversed order afterwards.
        /// </summary>
        public List<CardsExpData> m_lCardsProgress = new List<CardsExpData>();

        public string DebuggerDisplay {
            get {
                return string.Format("Total EXP: {0}, Cards: {1}", m_iTotalExp, m_lCardsProgress.Count);
            }
        }
    }

    public class PlayerProgressController : AutoReferenceMonoBehaviour
    {
        /// <summary>
        /// Receives the Close event from OnClickClose, which does nothing when this is unassigned.
        /// </summary>
        [SerializeField]
        private PlayerProgressionStateEventDispatcher
            m_pPlayerProgressEventDispatcher;

        [Header ("PlayerProgressController")]
        
        [SerializeField]
        protected TextMeshProUGUI m_textTitle;

        [SerializeField]
        protected GameObject m_pMainContent;

        [SerializeField]
        protected GameObject m_pContentSkip;

        [SerializeField]
        protected GameObject m_pContentClose;

        [SerializeField]
        protected GameObject m_pContentCards;

        [SerializeField]
        protected UISelectionList m_pCardList;

        [SerializeField]
        protected TextMeshProUGUI m_textTotalExp;

        [Header ("Avatar")]

        [SerializeField]
        protected GameObject m_pContentNoAvatar;

        [SerializeField]
        protected RawImage m_imageAvatar;

        [SerializeField]
        protected TextMeshProUGUI m_textPlayerLevel;

        [Header ("Progress Bar")]

        [SerializeField]
        protected GameObject m_pContentExpBar;

        [SerializeField]
        protected GameObject m_pContentExpEarned;

        [SerializeField]
        protected TextMeshProUGUI m_textPlayerExp;

        [SerializeField]
        protected Image m_imageExpFill;

        [SerializeField]
        protected GameObject m_pContentLevelUpVFX;

        [Header ("Level Up")]

        [SerializeField]
        protected GameObject m_pContentLevelUpRewards;

        [SerializeField]
        protected Transform m_tRewardList;

        [SerializeField]
        protected TextMeshProUGUI m_textLevelupMessage;

        [SerializeField]
        protected UGUIRewardLogView m_pSampleRewardLogView;

        /// <summary>
        /// Set by ShowProgress; its level-up context decides which path runs.
        /// </summary>
        protected PlayerProgressParameters m_pParameters;

        /// <summary>
        /// Set by OnClickSkip and polled by the card animations, which then cancel tweens and stop
        /// yielding; ShowProgress clears it only on the card path.
        /// </summary>
        protected bool m_bSkip;
        /// <summary>
        /// Levels gained: tested by HasLevelUp and used by LevelUpCoroutine to get the start level
        /// as the current level minus this. It is incremented on each rollover in
        /// UpdatePlayerGainExp, but on the context path ShowProgress sets it to the profile's
        /// current level.
        /// </summary>
        protected int m_iLevelUpAmount;

        /// <summary>
        /// Keeps the panel hidden until ShowProgress activates it.
        /// </summary>
        protected void Awake()
        {
            if (m_pMainContent != null)
            {
                m_pMainContent.SetActive (false);
            }
        }

        /// <summary>
        /// UpdateProfile runs first so the avatar and bar show the profile's present state before
        /// either coroutine changes them.
        /// </summary>
        public void ShowProgress(PlayerProgressParameters pParameters)
        {
            if (m_pMainContent != null)
            {
                m_pMainContent.SetActive (true);
            }

            m_pParameters = pParameters;

            UpdateProfile ();

            // No context: animate card XP with skip available and the card/XP layout showing.
            if (m_pParameters.m_pLevelupContext == null)
            {
                SetSkipEnabled (true);

                m_bSkip = false;
            
                SetLevelUpVisible (false);

                StartCoroutine (
                    ShowProgressCoroutine (pParameters, true));
            }
            else
            {
                SetLevelUpVisible (true);

                // With this value, the start level LevelUpCoroutine derives (current level minus
                // this) is zero. Its rate-me check therefore passes whenever the current level is
                // at or above the configured level, and HasLevelUp is true for any positive level.
                m_iLevelUpAmount = ApplicationContextProxy.UserProfile.GetLevel ();

                StartCoroutine (
                    LevelUpCoroutine (
                        m_pParameters.m_pLevelupContext));
            }
        }

        /// <summary>
        /// Writes the session XP counter through a localized format string with the value as
        /// argument 0; this is skipped when the text is unassigned.
        /// </summary>
        public void SetTotalExp(int iExp)
        {
            if (m_textTotalExp != null)
            {
                m_textTotalExp.text = string.Format(
                    Localization.GetString("PlayerProgress_ExpProgress"),
                    iExp);
            }
        }

        /// <summary>
        /// Adds one list item per card result. With bAnimate it plays the cards one after another:
        /// slide the card in from the right, tween its XP bar from start to final while feeding the
        /// same deltas to the player bar and total counter, then reveal mastery. Without bAnimate
        /// every card is set to its final XP at once. After the cards, skip is swapped for close
        /// and a level-up pass starts if any rollover happened.
        /// </summary>
        public IEnumerator ShowProgressCoroutine(
            PlayerProgressParameters pParameters, bool bAnimate)
        {
            List<CardsExpData> lCardExpDatas = pParameters.m_lCardsProgress;
            List<CollectionCard> lCards = new List<CollectionCard>();

            UserProfile pUserProfile = ApplicationContextProxy.UserProfile;

            for (int i = 0; i < lCardExpDatas.Count; i++)
            {
                CardsExpData pCardExpData = lCardExpDatas[i];

                // Cards are resolved by static id from the player's collection; lCards stays
                // index-aligned with lCardExpDatas.
                CollectionCard pCard =
                    ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(pCardExpData.m_sId);

                lCards.Add(pCard);
            }

            // Both lists are reversed in place and each new item is later moved to sibling index
            // 0, so the last card animates first but the rows end in the original order. For
            // [A,B,C] the loop visits C, B, A and the rows read A, B, C.
            if (bAnimate)
            {
                lCards.Reverse();
                lCardExpDatas.Reverse();
            }

            SetTotalExp(pParameters.m_iTotalExp);

            // Length in seconds of both the slide-in and the XP fill tween for each card.
            float fDuration = 0.5f;

            if (m_pCardList != null)
            {
                int iLevelCurrent = pUserProfile.GetLevel(); 
                int iLevelFinal = iLevelCurrent;

                float fExpCurrent = pUserProfile.GetExpPoints();
                float fExpFinal = fExpCurrent;

                // Running sum of card deltas shown in the total counter; over all cards it reaches
                // the sum of m_iExpEarned.
                float fCurrentExp = 0f;

                // Rewinds the player bar by the session total so the card deltas can refill it,
                // and starts the counter at zero; the unanimated path shows the profile's final
                // values directly.
                if (bAnimate)
                {
                    fExpCurrent -= pParameters.m_iTotalExp;
                    SetExpInfo(iLevelCurrent, fExpCurrent);
                    SetTotalExp(0);
                }
                else
                {
                    SetExpInfo(iLevelFinal, fExpFinal);
                }

                for (int iCardIndex = 0; iCardIndex < lCards.Count; ++iCardIndex)
                {
                    CollectionCard pCard = lCards[iCardIndex];
                    CardsExpData pCardExpData = lCardExpDatas[iCardIndex];

                    RectTransform tItem = m_pCardList.AddItem(pCard) as RectTransform;
                    UpdateCardView(tItem);

                    // Proceed with the breakdown of card XP.
                    int iTotalExp = GameUtility.GetCardRequiredExp(pCard.Data.Rarity);

                    // The bar starts at the card's XP before this session; for example, current
                    // 100 with 60 earned starts at 40.
                    float fStartExp = pCard.Xp - pCardExpData.m_iExpEarned;
                    float fFinalExp = pCard.Xp;

                    UGUIBaseDeckCardView pDeckCardView = tItem.GetComponent<UGUIBaseDeckCardView>();
                    UGUIDetailedCardView pCardView = pDeckCardView.CardView;

                    if (bAnimate)
                    {
                        tItem.SetSiblingIndex(0);

                        // A mastered card that earned nothing gets the mastered look at once with
                        // no XP bar; a card with gains starts its bar at the pre-session value.
                        if (pCardExpData.m_iExpEarned == 0 && pCardExpData.m_bMastered)
                        {
                            pCardView.SetMasteredContentVisible(true, false);
                            pCardView.SetExpContentVisible(false);
                        }
                        else if (pCardExpData.m_iExpEarned > 0)
                        {
                            pCardView.SetExpAmount(fStartExp, iTotalExp);
                        }

                        // Slide-in: the card is offset one width to the right and tweened back.
                        // Each frame the wait checks m_bSkip, so a skip cancels the tween, and the
                        // position is snapped to its final value afterwards either way.
                        if (!m_bSkip)
                        {
                            SingletonBehaviour<GameSFXFactory>.Instance.PlayZoomOut();

                            RectTransform tTarget = pCardView.transform as RectTransform;
                            Vector3 vStart = tTarget.localPosition;
                            Vector3 vFinal = vStart;
                            Vector2 vSize = tTarget.GetSize();

                            vStart.x += vSize.x;
                            tTarget.localPosition = vStart;

                            bool bWaiting = true;

                            LTDescr pAnim =
                                LeanTween.moveLocalX(tTarget.gameObject, vFinal.x, fDuration).
                                    setEase(LeanTweenType.easeOutQuad).
                                    setOnComplete((object obj) =>
                                    {
                                        bWaiting = false;
                                    });

                            while (bWaiting)
                            {
                                yield return null;

                                if (m_bSkip)
                                {
                                    pAnim.cancel();
                                    bWaiting = false;
                                }
                            }

                            tTarget.localPosition = vFinal;
                        }

                        if (pCardExpData.m_iExpEarned > 0)
                        {
                            if (!m_bSkip)
                            {
                                // Short pause between slide-in and fill, dropped when skipping.
                                yield return new WaitForSeconds(0.1f);
                            }

                            float fTimePast = 0f;
                            float fPreviousValue = fStartExp;

                            SingletonBehaviour<GameSFXFactory>.Instance.SetLevelUpScoreLoopPlaying (true);

                            // Each pass eases the card value by elapsed time and forwards only the
                            // change since the last pass, so the player bar and counter receive
                            // exactly the card's earned amount once the ratio hits 1. A skip
                            // forces ratio 1, so the loop applies the remainder in one pass and
                            // exits without yielding; otherwise it yields one frame per pass.
                            while (true)
                            {
                                float fRatio = Mathf.Clamp01(fTimePast / fDuration);
                                float fValue;

                                if (m_bSkip)
                                {
                                    fRatio = 1f;
                                }

                                fValue = LeanTween.easeOutQuad(fStartExp, fFinalExp, fRatio);

                                float fDif = fValue - fPreviousValue;

                                pCardView.SetExpAmount(fValue, iTotalExp);
                                // The gained label shows the rounded total since the start, not
                                // the step.
                                pCardView.SetExpGained(Mathf.RoundToInt(fValue - fStartExp));

                                // This may roll the player over a level and increment
                                // m_iLevelUpAmount.
                                UpdatePlayerGainExp(fDif, ref fExpCurrent, ref iLevelCurrent);

                                fCurrentExp += fDif;
                                SetTotalExp(Mathf.RoundToInt(fCurrentExp));

                                // Time advances after use, so the first pass has ratio 0 and a
                                // zero delta.
                                fTimePast += Time.deltaTime;
                                fPreviousValue = fValue;

                                if (fRatio >= 1f)
                                {
                                    break;
                                }

                                if (!m_bSkip)
                                {
                                    yield return null;
                                }
                            }

                            // The score loop sound stops after the loop whether it finished or was
                            // skipped.
                            SingletonBehaviour<GameSFXFactory>.Instance.SetLevelUpScoreLoopPlaying(false);

                            // Mastery reveal after gains: the gained label is cleared and the
                            // mastered content tweens in unless skipping. The wait polls skip and
                            // cancels the tween group when it is set.
                            if (pCardExpData.m_bMastered)
                            {
                                pCardView.SetExpGained(0);
                                TweenGroup pTweenGroup = pCardView.SetMasteredContentVisible(true, !m_bSkip);

                                if (pTweenGroup != null)
                                {
                                    while (pTweenGroup.IsPlaying)
                                    {
                                        yield return null;

                                        if (m_bSkip)
                                        {
                                            pTweenGroup.CancelAll(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Static path: final XP and mastered state are set with no animation.
                        pCardView.SetExpAmount(fFinalExp, iTotalExp);
                        pCardView.SetMasteredContentVisible(pCardExpData.m_bMastered, false);
                    }
                }
            }

            // Cards are done, so skip is hidden and close is shown.
            SetSkipEnabled(false);

            // Any rollover counted during the fill starts a level-up pass with no context, so that
            // pass asks the backend itself; it runs as its own coroutine.
            if (HasLevelUp())
            {
                StartCoroutine(
                    LevelUpCoroutine(
                        null));
            }
        }

        /// <summary>
        /// True when at least one level was gained or, on the context path, when the profile level
        /// is positive.
        /// </summary>
        protected bool HasLevelUp()
        {
            return m_iLevelUpAmount > 0;
        }
        
        /// <summary>
        /// Finishes a level-up: it obtains a MagicContext, builds the unlock message text, creates
        /// a view per reward log, switches to the level-up layout when there is anything to show,
        /// and sets the veteran flag if the level range crossed the configured level. A supplied
        /// context is used as-is and selects the migration branch.
        /// </summary>
        protected IEnumerator LevelUpCoroutine(MagicContext pMagicContext)

        {
            bool bIsFastTravel = false;

            UserProfile pUserProfile = ApplicationContextProxy.UserProfile;

            // No context: queue the profile level-up request with a waiting popup and
            // cancel-on-error allowed, poll for completion each frame, then read the MagicContext
            // payload.
            if (pMagicContext == null)
            {
                BackendServiceRequestRepo pBackend =
                    ApplicationContextProxy.BackendServiceRequestRepo;

                IServiceRequestFactory factory =
                    ServiceRequestFactory.CreateFactory (
                        () => ProfileService.LevelUpPlayer (pUserProfile.ProfileId));
                int iRequestID =
                    pBackend.QueueBackendServiceRequest (
                        "Service_Profile_Retrieve",
                        factory,
                        new BackendServiceRequestSettings {
                            AllowCancelOnError = true, ShowWaitingPopup = true,
                        });

                while (!pBackend.IsBackendServiceRequestCompleted (iRequestID))
                {
                    yield return null;
                }

                pMagicContext =
                    pBackend.GetBackendServiceRequestPayload<MagicContext> (iRequestID);
            }
            else
            {
                bIsFastTravel = true;
            }

            // Becomes true once any message or reward is shown; without news the layout is left as
            // it was.
            bool bHasNews = false;

            if (m_textLevelupMessage != null)
            {
                List<string> lMessages = new List<string>();

                IProfileProgressDatabase pProfileProgressDatabase =
                    ApplicationContextProxy
                        .StaticDatabaseLocator
                        .Get<IProfileProgressDatabase>();

                // Levels in (iBegin, iFinal] count as newly reached; for example, level 7 after
                // gaining 2 gives iBegin 5 and matches entries for levels 6 and 7.
                int iBegin = pUserProfile.GetLevel() - m_iLevelUpAmount;

                int iFinal = pUserProfile.GetLevel();

                List<Entity> lEntities = pProfileProgressDatabase.GetProfileProgress();

                for (int i = 0; i < lEntities.Count; ++i)
                {
                    ProfileProgresssionRewardData pData = lEntities[i].GetComponent<ProfileProgresssionRewardData>();

                    if (pData == null)
                    {
                        continue;
                    }

                    // The migration branch keeps Migration entries whose ProfileLevel condition
                    // passes Check against the final level, instead of testing the range.
                    if (bIsFastTravel)
                    {
                        if (pData.ProgressionType == ProfileProgresssionType.Migration)
                        {
                            ObjectiveCondition pCondition = pData.Conditions.Find(
                             (ObjectiveCondition obj) =>
                             {
                                 return obj.ObjectiveType == ObjectiveType.ProfileLevel;
                             });

                            if (pCondition != null &&
                                pCondition.Value.Check(iFinal, null) &&
                                !string.IsNullOrEmpty(pData.DescriptionKey))
                            {
                                lMessages.Add(pData.DescriptionKey);
                            }
                        }
                    }
                    else if (pData.ProgressionType == ProfileProgresssionType.LevelUp)
                    {
                        // LevelUp entries need a ProfileLevel condition whose value lies in the
                        // range, plus a non-empty description key.
                        ObjectiveCondition pCondition = pData.Conditions.Find(
                         (ObjectiveCondition obj) =>
                         {
                             return obj.ObjectiveType == ObjectiveType.ProfileLevel;
                         });

                        if (pCondition != null)
                        {
                            int iLevel = pCondition.Value.Value;

                            if (iLevel > iBegin &&
                                iLevel <= iFinal &&
                                !string.IsNullOrEmpty(pData.DescriptionKey))
                            {
                                lMessages.Add(pData.DescriptionKey);
                            }
                        }
                    }
                }

                // Analytics are reported only inside this block, so they are skipped when the
                // message text is unassigned.
                if (HasLevelUp())
                {
                    SingletonBehaviour<MixpanelManager>.Instance.TrackPlayerLevelUp(pUserProfile);
                }

                if (lMessages.Count == 0)
                {
                    m_textLevelupMessage.gameObject.SetActive(false);
                }
                else
                {
                    // Keys that are neither localizable nor end in '*' stay in the text as the raw
                    // key.
                    for (int i = 0; i < lMessages.Count; ++i)
                    {
                        string sMessage = lMessages[i];

                        if (Localization.HasString(sMessage))
                        {
                            // This is a valid localization key
                            lMessages[i] = Localization.GetString(sMessage);
                        }
                        else if (sMessage.EndsWith("*"))
                        {
                            // This is not a valid localization key and ends with *.
                            string sStarts = sMessage.Substring(0, sMessage.Length - 1);
                            // Candidates are all keys sharing the prefix, and one is picked at
                            // random on each call.
                            List<string> lPossibilities = Localization.GetKeysStartsWith(sStarts);
                            string sRandomKey = RenrenorGeneralUtility.GetRandomValue(lPossibilities);

                            lMessages[i] = Localization.GetString(sRandomKey);
                        }
                    }

                    // All messages go into one text, one per line.
                    string sMessages = string.Join("\n", lMessages.ToArray());

                    m_textLevelupMessage.text = sMessages;
                    m_textLevelupMessage.gameObject.SetActive(true);
                    bHasNews = true;
                }
            }

            //  Rewards
            foreach (ObjectiveRewardLog pObjectiveRewardLog in pMagicContext.ObjectiveRewardLogList)
            {
                // Every reward log of every objective gets its own copy of the sample view under
                // the reward list, with scale and position reset after parenting.
                foreach (RewardLog pRewardLog in pObjectiveRewardLog.RewardLogList)
                {
                    UGUIRewardLogView pView = Instantiate(m_pSampleRewardLogView, m_tRewardList);
                    Transform tView = pView.transform;

                    tView.localScale = Vector3.one;
                    tView.localPosition = Vector3.zero;

                    pView.SetRewardLog(pRewardLog);

                    bHasNews = true;
                }
            }

            // The level-up layout appears only if there is news; otherwise the card path stays on
            // its card layout.
            if (bHasNews)
            {
                SetLevelUpVisible(true);
            }

            int iStartLevel = pUserProfile.GetLevel() - m_iLevelUpAmount;
            int iFinalLevel = pUserProfile.GetLevel();
            // Rate-me threshold from configuration, default 5. The flag is set only when this pass
            // crosses it: levels 4 to 6 with threshold 5 set it, but 5 to 6 does not.
            int iDisplayLevel = GameUtility.GetConfigurationValueInt("rate_me_level_up", 5);

            if (iStartLevel < iDisplayLevel && iFinalLevel >= iDisplayLevel)
            {
                ApplicationContextProxy.UserProfile.HasAchievedVeteranLevel = true;
            }
        }

        /// <summary>
        /// Adds one XP delta to the player bar. When the rounded total reaches the requirement for
        /// the current level, it subtracts that requirement, advances and counts the level, plays
        /// the effect and redraws. Only one rollover happens per call: with requirement 100, XP 95
        /// plus 10 gives the next level with 5 XP, and any surplus past a further level waits for
        /// the next delta.
        /// </summary>
        protected void UpdatePlayerGainExp(
            float fDif,
            ref float fExpCurrent,
            ref int iLevelCurrent)
        {
            fExpCurrent += fDif;

            bool bLeveledUp = SetExpInfo(iLevelCurrent, fExpCurrent);

            if (bLeveledUp)
            {
                //  LevelUp!

                fExpCurrent -= GameUtility.GetPlayerRequiredExp(iLevelCurrent);
                iLevelCurrent += 1;

                m_iLevelUpAmount++;

                PlayLevelUpVFX();
                SetExpInfo(iLevelCurrent, fExpCurrent);
            }
        }

        /// <summary>
        /// The effect object is toggled off and on so its activation runs again on every level-up,
        /// even if it is already active.
        /// </summary>
        protected void PlayLevelUpVFX()
        {
            if (m_pContentLevelUpVFX != null)
            {
                m_pContentLevelUpVFX.SetActive(false);
                m_pContentLevelUpVFX.SetActive(true);
            }

            SingletonBehaviour<GameSFXFactory>.Instance.PlayPlayerLevelUp();
        }

        /// <summary>
        /// Prepares a list item for XP display: on the first detailed card view in the item's
        /// children, if there is one, shows the XP section and hides stats.
        /// </summary>
        public void UpdateCardView(Component pItem)
        {
            UGUIDetailedCardView pCardView = pItem.GetComponentInChildren<UGUIDetailedCardView>();

            if (pCardView != null)
            {
                pCardView.SetExpContentVisible(true);
                pCardView.SetStatsVisible(false);
            }
        }

        /// <summary>
        /// Draws the avatar and XP bar from the profile's present level and XP; the no-avatar
        /// placeholder shows when the avatar request returns no customization data.
        /// </summary>
        protected void UpdateProfile()
        {
            UserProfile pUserProfile = ApplicationContextProxy.UserProfile;

            //  Profile Picture

            ProfileCustomizationItemData pProfileCustomizationItemData =
                PlayerProfileController.RequestImageForAvatar(m_imageAvatar, pUserProfile);

            if (m_pContentNoAvatar != null)
            {
                m_pContentNoAvatar.SetActive(pProfileCustomizationItemData == null);
            }

            //  EXP
            int iLevel = pUserProfile.GetLevel();
            int iExp = pUserProfile.GetExpPoints();

            SetExpInfo(iLevel, iExp);
        }

        /// <summary>
        /// Draws the level, the "XP / required" text and the fill for the given level, and returns
        /// whether rounded XP has reached the requirement. Because of rounding, 49.6 of 50 already
        /// returns true while the fill shows 0.992; the fill is clamped, so XP above the
        /// requirement shows full.
        /// </summary>
        protected bool SetExpInfo(int iLevel, float fExp)
        {
            int iExpRequired = GameUtility.GetPlayerRequiredExp(iLevel);

            if (m_textPlayerLevel != null)
            {
                m_textPlayerLevel.text = iLevel.ToString();
            }

            if (m_textPlayerExp != null)
            {
                m_textPlayerExp.text = string.Format(Localization.GetString("PlayerProfile_ExpProgress"),
                    Mathf.RoundToInt(fExp), iExpRequired);
            }

            if (m_imageExpFill != null)
            {
                float fFill = Mathf.Clamp01(fExp / iExpRequired);
                m_imageExpFill.fillAmount = fFill;
            }

            int iExpRounded = Mathf.RoundToInt(fExp);

            return iExpRounded >= iExpRequired;
        }

        public void OnClickClose()
        {
            //  For sanity. Could be called via skip button.
            if (m_pPlayerProgressEventDispatcher != null)
            {
                m_pPlayerProgressEventDispatcher.TriggerEvent(
                    PlayerProgressionStateEvents.Close);
            }
            
        }

        /// <summary>
        /// Only raises the flag the coroutines poll and swaps skip for close; running animations
        /// finish on their next check.
        /// </summary>
        public void OnClickSkip()
        {
            m_bSkip = true;
            SetSkipEnabled(false);
        }

        /// <summary>
        /// Skip and close are exclusive: one is shown while the other is hidden.
        /// </summary>
        public void SetSkipEnabled(bool bEnabled)
        {
            if (m_pContentSkip != null)
            {
                m_pContentSkip.SetActive(bEnabled);
            }

            if (m_pContentClose != null)
            {
                m_pContentClose.SetActive(!bEnabled);
            }
        }

        /// <summary>
        /// Swaps between the card/XP layout and the level-up rewards layout, and sets the title to
        /// match.
        /// </summary>
        public void SetLevelUpVisible(bool bVisible)
        {
            if (m_pContentCards != null)
            {
                m_pContentCards.SetActive(!bVisible);
            }

            if (m_pContentExpBar != null)
            {
                m_pContentExpBar.SetActive(!bVisible);
            }

            if (m_pContentExpEarned != null)
            {
                m_pContentExpEarned.SetActive(!bVisible);
            }

            if (m_pContentLevelUpRewards != null)
            {
                m_pContentLevelUpRewards.SetActive(bVisible);
            }

            if (m_textTitle != null)
            {
                if (bVisible)
                {
                    m_textTitle.text = Localization.GetString("General_LevelUp_Title");
                }
                else
                {
                    m_textTitle.text = Localization.GetString("PlayerProgress_Title");
                }
            }
        }
    }
}
