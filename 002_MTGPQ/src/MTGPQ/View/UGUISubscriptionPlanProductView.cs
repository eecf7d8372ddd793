/*
 * Shows one subscription plan card in the store and tracks how it relates to the user's current
 * subscription. Call LoadContent first: it stores the product and its plan model, fills the
 * description, price, banner art, reward icons and duration texts, and hides the timer.
 * LoadUserVip then reads that stored product. If the user has an active or future plan of the same
 * type, it swaps the price for the tier and a timer, and Update refreshes that timer every frame.
 * Otherwise it labels the button as subscribe, upgrade or downgrade. Clicking the card either
 * opens the subscription landing page or animates the card's layout height open or closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio;
using Lorrorio.Localization;
using Lorrorio.Tween;
using Solmevio.Utils;
using TMPro;
using UnityEngine;
using MTGPQ.Events;
using UnityEngine.UI;

using MTGPQ.Data;
using MTGPQ.View;
using MTGPQ.Model;
using MTGPQ.Utilities;


namespace MTGPQ.View
{
    public class UGUISubscriptionPlanProductView : AutoReferenceMonoBehaviour
    {
        [Header("Product Display")]
        [SerializeField] private RawImage       m_imageBackground           = null;

        [SerializeField] private GameObject     m_pContentRoot              = null;
        [SerializeField] private TextMeshProUGUI   m_textDescription           = null;
        [SerializeField] private TextMeshProUGUI[] m_vTextPrice                = null;

        [SerializeField] private UGUIStorePriceView m_pPriceView            = null;
        [SerializeField] private TextMeshProUGUI[]  m_vTextSubscribe          = null;
        [SerializeField] private TextMeshProUGUI   m_textTimer                 = null;
        
        [SerializeField] private TextMeshProUGUI   m_textPlanDuration          = null;
        [SerializeField] private TextMeshProUGUI   m_textPlanDescription       = null;

        [SerializeField] private Color          m_cStartingTimer            = Color.white;
        [SerializeField] private Color          m_cEndingTimer              = Color.white;

        [Header("Plan State")]
        [SerializeField] private GameObject     m_pContentAlreadyVip        = null;
        [SerializeField] private TextMeshProUGUI   m_textVipTier               = null;
        [SerializeField] private TextMeshProUGUI   m_textVipRemaining          = null;
        [SerializeField] private GameObject     m_pContentRenew             = null;

        [SerializeField] private Image          m_imageSelected             = null;

        [Header("Rewards and Permissions")]
        [SerializeField] private RectTransform  m_tRewardIcons              = null;
        [SerializeField] private UGUISubscriptionPlanRewardListView m_pRewardListView = null;
        [SerializeField] private GameObject     m_pRewardEliteCurrency      = null;
        [SerializeField] private GameObject     m_pRewardCraft              = null;
        [SerializeField] private GameObject     m_pRewardPlaneswalker       = null;

        /// <summary>
        /// The banner load in flight. It is replaced on every LoadContent, and the previous one is
        /// cancelled first, so only the latest product's art can land in the background image.
        /// </summary>
        private ArtManager.Texture2DRequest     m_pArtRequest               = null;

        private MTGPQ.Model.Product             m_pProduct                  = null;
        private Vip                             m_pVip                      = null;
        /// <summary>
        /// Set only by LoadUserVip when the user owns a matching active or future plan. A non-null
        /// value turns on the per-frame timer and makes the card open the landing page instead of
        /// expanding.
        /// </summary>
        private Vip.Plan                        m_pVipPlan                  = null;
        /// <summary>
        /// Plan model from the product's reward, kept by LoadContent so UpdateVipRemaining can read
        /// its expiration warning threshold.
        /// </summary>
        private VipPlan                         m_pVipPlanModel             = null;

        private bool                            m_bIsExpanded               = false;
        /// <summary>
        /// True while the expand animation runs. OnClickToggleExpand ignores clicks during that
        /// time, so a second tween can't start from a height that is still changing.
        /// </summary>
        private bool                            m_bIsPlayingTween           = false;

        /// <summary>
        /// Runs every frame, but only while a matching owned plan is set, which keeps the remaining
        /// or start time current.
        /// </summary>
        protected void Update()
        {
            if (m_pVipPlan != null)
            {
                UpdateVipRemaining();
            }
        }

        protected void OnDestroy()
        {
            if (m_pArtRequest != null)
            {
                // Cancels any banner request still tied to this view when the object is destroyed.
                m_pArtRequest.Cancel();
            }
        }

        public void LoadContent( MTGPQ.Model.Product pProduct )
        {
            m_pProduct = pProduct;

            if (m_textDescription != null)
            {
                // The localized description is a format string filled from the product's localized
                // parameters. A placeholder index beyond the parameter count makes string.Format
                // throw.
                string sVipDescription = string.Format( Localization.GetString( pProduct.Description ), pProduct.LocalizedParams.ToArray() );
                m_textDescription.text = sVipDescription;
                m_textDescription.color = pProduct.Color;
            }

            // Change Price
            if (m_pPriceView != null)
            {
                m_pPriceView.SetProduct( pProduct );
            }
            else
            {
                // Fallback when there is no price view. Each assigned text shows the formatted
                // price and is switched back on, because LoadUserVip may have hidden it for an
                // earlier owned plan.
                foreach( var textMesh in m_vTextPrice)
                {
                    if( textMesh != null )
                    {
                        textMesh.text = pProduct.FormattedPrice;
                        textMesh.gameObject.SetActive( true );
                    }
                }
            }

            // Hidden by default. Only LoadUserVip shows the timer, and only when the user owns
            // this plan type.
            SetTimerVisible( false );

            // Change Art
            if (m_pArtRequest != null)
            {
                m_pArtRequest.Cancel();
            }
            m_pArtRequest = ArtManager.RequestRawImageSprite( pProduct.ProductBanner, m_imageBackground, Constants.kBackgroundSubPath + pProduct.ProductBanner );

            // Rewards
            VipPlan pVipPlan = pProduct.GetVipPlanReward();
            m_pVipPlanModel = pVipPlan;

            // - Reset Elements
            HideRewards();
            // HideRewards runs before the loops below, so icons left on from a previously loaded
            // product are cleared. The loops then only switch icons on.
            m_pRewardListView.SetVipPlan( pVipPlan, null );

            // Any elite currency reward among the plan's total rewards switches the elite icon on.
            // Other reward types are only listed in the reward list view.
            foreach (RewardData pReward in pVipPlan.GetTotalRewards())
            {
                if (pReward.RewardType == RewardType.CurrencyElite
                    && m_pRewardEliteCurrency != null)
                {
                    m_pRewardEliteCurrency.SetActive( true );
                }
            }

            // Permissions are requested for this plan type across the tier count from
            // Vip.GetVipTierCount(). Only MasterPieceCrafting has an effect: it shows both the
            // craft and planeswalker icons. Every other permission type is ignored here.
            List<VipPermissionData> vVipPermissions = Vip.GetPermissions( pVipPlan.GetVipType(), Vip.GetVipTierCount() );
            foreach (VipPermissionData pPermission in vVipPermissions)
            {
                switch (pPermission.Type)
                {
                    case VipPermissionType.MasterPieceCrafting:
                        if (m_pRewardCraft != null)
                        {
                            m_pRewardCraft.SetActive( true );
                        }
                        if (m_pRewardPlaneswalker != null)
                        {
                            m_pRewardPlaneswalker.SetActive( true );
                        }
                        break;
                }
            }
            
            // - Setup Additional Text
            if (m_textPlanDuration != null)
            {
                // Only a duration of exactly 30 counts as monthly. Any other value, such as 7 or
                // 90, gets the weekly texts.
                if (pVipPlan.GetDuration() == 30)
                {
                    m_textPlanDuration.text = Localization.GetString( "Subscription_Duration_Monthly" );
                    m_textPlanDescription.text = Localization.GetString( "Subscription_Billing_Days_30" );
                }
                else
                {
                    m_textPlanDuration.text = Localization.GetString( "Subscription_Duration_Weekly" );
                    m_textPlanDescription.text = Localization.GetString( "Subscription_Billing_Days_7" );
                }    
            }
        }

        public void LoadUserVip( Vip pVip )
        {
            m_pVip = pVip;

            // Cleared first so Update stops ticking unless a matching plan is found below. The
            // check runs only when m_pContentAlreadyVip is assigned. Without it, the label stays
            // "Subscribe" and no timer runs.
            m_pVipPlan = null;

            string sSubscribeLabel = Localization.GetString( "Subscription_Subscribe" );
            if (m_pContentAlreadyVip != null)
            {
                bool bIsAlreadyVip = false;

                // Check if User already have the Vip
                if (m_pProduct != null)
                {
                    VipPlan pThisVipPlan = m_pProduct.GetVipPlanReward();

                    // Check if among all Vip permissions there's one that is giving us the product granted by plan ID
                    m_pVipPlan = pVip.GetActiveOrFuturePlan( pThisVipPlan.GetVipType() );

                    if (m_pVipPlan != null)
                    {
                        if (m_pPriceView != null)
                        {
                            // An owned plan hides every price display, through the price view and
                            // each price text, and shows the tier, colored with the product color,
                            // in their place.
                            m_pPriceView.SetProduct( null );
                        }
                        foreach (var textMesh in m_vTextPrice)
                        {
                            if (textMesh != null)
                            {
                                textMesh.gameObject.SetActive( false );
                            }
                        }
                        bIsAlreadyVip = true;

                        Color cColor = m_pProduct.Color;
                        if (m_imageSelected != null)
                        {
                            m_imageSelected.color = cColor;
                        }
                        if (m_textVipTier != null)
                        {
                            m_textVipTier.color = cColor;
                            m_textVipTier.text = string.Format( Localization.GetString( "Subscription_VIPTier" ), m_pVipPlan.GetTier() );
                        }

                        SetTimerVisible( true );
                        // Called right away so the timer shows a value in the same frame, before
                        // the next Update.
                        UpdateVipRemaining();
                    }
                    else if (pVip.IsActive())
                    {
                        // Compares VIP types by their ordering. If the user holds type 3 and this
                        // card is type 2, it shows downgrade. If the card is type 4, it shows
                        // upgrade. An equal type with no matching plan keeps "Subscribe".
                        if (pVip.GetVipType() > pThisVipPlan.GetVipType())
                        {
                            sSubscribeLabel = Localization.GetString( "Subscription_DowngradePlan" );
                        }
                        else if (pVip.GetVipType() < pThisVipPlan.GetVipType())
                        {
                            sSubscribeLabel = Localization.GetString( "Subscription_UpgradePlan" );
                        }
                    }
                }

                if (m_pContentAlreadyVip != null)
                {
                    m_pContentAlreadyVip.SetActive( bIsAlreadyVip );
                }

                if (m_textDescription != null)
                {
                    m_textDescription.gameObject.SetActive( !bIsAlreadyVip );
                }
            }

            // Every assigned subscribe text gets the same label. ShowConfirmPurchase later uses
            // the first one as its popup title.
            foreach( var textMesh in m_vTextSubscribe )
            {
                if( textMesh != null )
                {
                    textMesh.text = sSubscribeLabel;
                }
            }
        }

        private void CheckPermissionReward( VipPermissionType eVipPermissionType )
        {
            switch (eVipPermissionType)
            {
                case VipPermissionType.MasterPieceCrafting:
                    if (m_pRewardCraft != null)
                    {
                        m_pRewardCraft.SetActive( true );
                    }
                    if (m_pRewardPlaneswalker != null)
                    {
                        m_pRewardPlaneswalker.SetActive( true );
                    }
                    break;
            }
        }

        protected void HideRewards()
        {
            // reset Elements
            if (m_pRewardEliteCurrency != null)
            {
                m_pRewardEliteCurrency.SetActive( false );
            }
            if (m_pRewardCraft != null)
            {
                m_pRewardCraft.SetActive( false );
            }
            if (m_pRewardPlaneswalker != null)
            {
                m_pRewardPlaneswalker.SetActive( false );
            }
        }

        public void OnClickToggleExpand()
        {
            if (m_pVipPlan != null)
            {
                // Redirect to the landing page, only way to see the details rewards
                GameUtility.DisplaySubscriptionPlan();
            }
            else if (m_pContentRoot != null
                && !m_bIsPlayingTween)
            {
                // Start Animation
                m_bIsExpanded = !m_bIsExpanded;

                // Calculate Delta, we want to apply an animation on the object to expand it.
                float fMaxSectionHeight = 0f;
                // The open section needs the taller of the reward list and the icon block. For
                // example, heights of 200 and 150 give 200, plus the fixed 116 gives 316.
                fMaxSectionHeight = Mathf.Max( m_pRewardListView.transform.AsRectTransform().GetHeight(), m_tRewardIcons.GetHeight() );

                // add a const, to compensate for the Product Top and Description
                fMaxSectionHeight += 116f;

                // Calculate From and To
                float fTo = 0f;
                // Starts from the card's current LayoutElement minHeight, so a LayoutElement must
                // be on this object. With minHeight 120, opening tweens to 436. The delta is
                // measured again on each click, so closing returns to 120 only if the section
                // heights haven't changed.
                float fFrom = this.GetComponent<LayoutElement>().minHeight;
                if (m_bIsExpanded)
                {
                    fTo = fFrom + fMaxSectionHeight;
                }
                else
                {
                    fTo = fFrom - fMaxSectionHeight;
                }

                StartCoroutine( PlayExpandTween( fFrom, fTo ) );
            }
        }

        public void OnClickPurchase()
        {
            // Runs on this component, so the refresh coroutine stops if this object is disabled or
            // destroyed before it finishes.
            StartCoroutine( GameUtility.RefreshAfterTransaction( m_pProduct ) );
        }

        protected void ShowConfirmPurchase()
        {
            MainMenuEventDispatcher pDispatcher = ApplicationContextProxy.MainMenuEventDispatcher;
            pDispatcher.Parameter = new GenericPopupParameters()
            {
                Layout  = "CancelSubscriptionConfirmationPopup",
                Title   = m_vTextSubscribe[0].text,
                Desc    = "Subscription_ChangePlanDesc",
                OnConfirm = () =>
                {
                    StartCoroutine( GameUtility.RefreshAfterTransaction( m_pProduct ) );
                }
            };
            pDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
        }

        protected void UpdateVipRemaining()
	    {
            bool bRenewWarning = false;
            // A time to start of zero means the plan is running and shows the time left with the
            // ending color. Any other value means a future plan, which gets a start countdown in
            // the starting color with the renew notice hidden.
            float fTimeToStart = m_pVipPlan.GetTimeToStart();
            if (fTimeToStart == 0f)
            {
                float fTimeLeft = m_pVipPlan.GetRemainingTime();

                // Check if VIP is set to Auto Renew
                VipPlan pVipPlanModel   = m_pVipPlanModel;

                // The renew notice appears only when the plan won't auto renew and the time left
                // is below the plan's warning threshold. If LoadContent never ran, the plan model
                // is null and no warning shows.
                if (pVipPlanModel != null
                    && !m_pVipPlan.IsAutoRenew()
                    && fTimeLeft < pVipPlanModel.GetExpirationWarning())
                {
                    bRenewWarning = true;
                }

                if (bRenewWarning)
                {
                    m_pContentRenew.gameObject.SetActive( true );
                    if (m_textVipRemaining != null)
                    {
                        m_textVipRemaining.text = GameUtility.GetTimeLeftString( TimeSpan.FromSeconds( fTimeLeft ), false );
                    }
                }
                else
                {
                    m_pContentRenew.gameObject.SetActive( false );
                }
                
                TimerUI.SetTimeToEnd( TimeSpan.FromSeconds( fTimeLeft ), m_textTimer );
                m_textTimer.color = m_cEndingTimer;
            }
            else
            {
                TimerUI.SetTimeToStart( TimeSpan.FromSeconds( fTimeToStart ), m_textTimer );
                m_textTimer.color = m_cStartingTimer;
                m_pContentRenew.gameObject.SetActive( false );
            }
        }

        protected void SetTimerVisible( bool bVisible )
        {
            if (m_textTimer != null)
            {
                // Toggles the timer's parent where there is one, so any frame or label around the
                // text shows and hides with it. Otherwise only the text itself is toggled.
                Transform pTimerHolder = m_textTimer.transform.parent;
                if (pTimerHolder != null)
                {
                    pTimerHolder.gameObject.SetActive( bVisible );
                }
                else
                {
                    m_textTimer.gameObject.SetActive( bVisible );
                }
            }
        }

        private IEnumerator PlayExpandTween( float fFrom, float fTo )
        {
            m_bIsPlayingTween = true;
            float fDuration = 0.5f;
            Transform tTarget = transform;
            // Builds a 0.5 second ease-in-out-circ tween that drives this object's LayoutElement
            // minHeight from fFrom to fTo.
            TweenData pTweenData = ScriptableObject.CreateInstance<TweenData>();
            pTweenData.propertyType = PropertyType.layoutMinHeight;
            pTweenData.FromFloat    = fFrom;
            pTweenData.ToFloat      = fTo;
            pTweenData.duration     = fDuration;
            pTweenData.ease         = EaseType.easeInOutCirc;

            // Hacky, launching tween on hierarchy( ScrollView > Content > this.transform ) not working. Probably blending LayoutRebuild with this.
            Tween.PlayTween( tTarget, pTweenData );

            // A cooldown of the same length as the tween decides how many frames the position
            // nudge below keeps running.
            RenrenorCooldownBase pCooldown  = new GameTimeCooldown( fDuration );

            Vector3 vStart = tTarget.localPosition;
            Vector3 vRandom = vStart;

            while (pCooldown.IsInCooldown())
            {
                // Hacky rebuild, can glitch badly re-evaluate in the future
                vRandom.z += 0.001f;
                tTarget.localPosition = vRandom; // this triggers a Update Rect for children ( rect transforms )

                yield return null;
            }

            // Puts back the position from before the z nudges, so the repeated 0.001 steps don't
            // build up on the card.
            tTarget.localPosition = vStart;

            m_bIsPlayingTween = false;

            // Clears the flag before rebuilding the parent's layout at once, so the list places
            // its siblings around the final height.
            LayoutRebuilder.ForceRebuildLayoutImmediate( tTarget.parent as RectTransform );
        }
    }
}
