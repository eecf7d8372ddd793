/*
 * Shows the player's avatar customization items as a grid filtered by card type, and lets them
 * highlight one and save it as their avatar. Start loads the stored avatar id, falling back to a
 * configured default, then waits for the planeswalker products cache before OpenView spawns the
 * default filter. ShowAvatars spawns pooled AvatarViews, starts their art requests, sets lock, VIP
 * and store state, and records the ids of non-planeswalker cards. Clicking a view goes through
 * HighlightAvatar, which either highlights it and shows the select button or opens its details.
 * Confirming runs a coroutine that saves to the backend and rolls back on failure.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using PathologicalGames;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ArtManager = MTGPQ.ArtManager;

namespace MTGPQ.View
{
    public class SelectAvatarView : MonoBehaviour
    {
        [Header("Avatar")]
        [SerializeField] private AvatarView m_pAvatarViewPrefab = null;
        [SerializeField] private SpawnPool m_pAvatarSpawnPool = null;

        [Header("UI")]
        [SerializeField] private RectTransform m_pContentRoot = null;
        /// <summary>
        /// Filter used by OpenView; an empty array makes ShowAvatars show every avatar item.
        /// </summary>
        [SerializeField] private CardType[] m_lDefaultAvatarTypes = new CardType[] { };
        /// <summary>
        /// Shown only while a view is highlighted; HighlightAvatar adds its SelectAvatar listener
        /// and HideAvatars removes it.
        /// </summary>
        [SerializeField] private Button m_pSelectAvatarButton = null;
        [SerializeField] private TextMeshProUGUI m_pFiltersLabel = null;
        /// <summary>
        /// Turned on when the current filter yields zero avatars.
        /// </summary>
        [SerializeField] private GameObject m_pNoFilterMatch = null;
        [SerializeField] private PlaneswalkerInfoView m_pPlaneswalkerInfoView = null;

        [Header("Dispatchers")]
        [SerializeField] private SelectYourAvatarEventDispatcher m_pSelectYourAvatarEventDispatcher = null;

        /// <summary>
        /// The highlighted view, or null after HideAvatars.
        /// </summary>
        private AvatarView m_pSelectedAvatarView = null;
        /// <summary>
        /// Ids of spawned non-planeswalker card avatars, in spawn order; OpenSelectedAvatar passes
        /// this list to the fullscreen viewer, so an avatar's index here is its browse position.
        /// </summary>
        private List<string> m_lAvatarCardIds = new List<string>();
        /// <summary>
        /// Art loads in flight; Update drops finished ones and HideAvatars cancels the rest.
        /// </summary>
        private List<ArtManager.Texture2DRequest> lAvatarArtRequests = new List<ArtManager.Texture2DRequest>();
        private ICardDatabase m_pCardDB = null;
        private IPlaneswalkerDatabase m_pPlaneswalkerDB = null;

        /// <summary>
        /// Entity id of the avatar to highlight; seeded from the profile and updated on each
        /// highlight, so switching filters re-highlights the last choice.
        /// </summary>
        private string m_sSelectedAvatarId = string.Empty;

        protected virtual void Start()
        {
            // ShowAvatars and OpenSelectedAvatar resolve items through these two databases.
            m_pCardDB = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            m_pPlaneswalkerDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>();

            // Hidden until a planeswalker avatar is opened.
            m_pPlaneswalkerInfoView.gameObject.SetActive(false);
            UserProfile pUserProfile = ApplicationContextProxy.ApplicationContext.UserProfile;
            PlayerCustomData pCustomData = pUserProfile.GetCustomData();
            m_sSelectedAvatarId = pCustomData.Avatar;
            // A null or empty stored avatar falls back to the configured default so a current
            // choice can still be highlighted.
            if (string.IsNullOrEmpty(m_sSelectedAvatarId))
            {
                m_sSelectedAvatarId = GameUtility.GetConfigurationValueString("player_profile_customization_default_avatar_id");
            }

            // OpenView is passed as the callback, so the grid is built only once this cache is
            // acquired.
            ApplicationContextProxy.ApplicationContext.DataCache.AcquireCache(DataCache.Cache.PlaneswalkerProducts, OpenView);
        }

        protected virtual void Update()
        {
            // Remove any done request
            for (int i = lAvatarArtRequests.Count - 1; i >= 0; --i)
            {
                ArtManager.Texture2DRequest pRequest = lAvatarArtRequests[i];
                if (pRequest.DoneOrCancelled)
                {
                    lAvatarArtRequests.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Calls ShowAvatars without HideAvatars, relying on its DespawnAll to clear old views.
        /// </summary>
        public void OpenView()
        {
            ShowAvatars(m_lDefaultAvatarTypes);
        }

        public void CloseView()
        {
            HideAvatars();
            m_pPlaneswalkerInfoView.gameObject.SetActive(false);
            this.m_pSelectYourAvatarEventDispatcher.TriggerEvent(SelectYourAvatarEvents.Close);
        }

        public void ShowPlaneswalkerAvatars()
        {
            HideAvatars();
            ShowAvatars(CardType.Planeswalker);
        }

        public void ShowCardAvatars()
        {
            HideAvatars();
            ShowAvatars(CardType.Creature, CardType.Support, CardType.Spell);
        }

        private void ShowAvatars(params CardType[] lCardTypes)
        {
            // Returns previous instances to the pool; their listeners and m_lAvatarCardIds are
            // cleared only by HideAvatars.
            this.m_pAvatarSpawnPool.DespawnAll();

            CustomizationItems pCustomizationItems = ApplicationContextProxy.ApplicationContext.UserProfile.CustomizationItems;
            List<CustomizationItem> lCustomizationItems = pCustomizationItems.GetItems(ProfileCustomizationItemType.Avatar);
            int iAvatarCount = 0;

            foreach (CustomizationItem pCustomizationItem in lCustomizationItems)
            {
                // A null or empty filter passes every item; otherwise the item's CardType must be
                // listed. For example, ShowCardAvatars passes Creature, Support and Spell, so a
                // Planeswalker item is skipped.
                if (lCardTypes == null || lCardTypes.Length <= 0 || lCardTypes.Contains(pCustomizationItem.GetData().CardType))
                {
                    Transform pSpawnedAvatar = this.m_pAvatarSpawnPool.Spawn(this.m_pAvatarViewPrefab.transform);
                    // Passing false keeps the prefab's local layout instead of its world position,
                    // and the scale is reset because pooled instances are reused.
                    pSpawnedAvatar.SetParent(this.m_pContentRoot, false);
                    pSpawnedAvatar.localScale = Vector3.one;

                    AvatarView pAvatarView = pSpawnedAvatar.GetComponent<AvatarView>();
                    bool bUnlocked = pCustomizationItem.IsUnlocked();
                    pAvatarView.SetLockState(!bUnlocked);

                    bool bIsVip = pCustomizationItem.IsVIP();
                    pAvatarView.SetVIPState(bIsVip);

                    // Routes clicks to HighlightAvatar; HideAvatars removes these listeners before
                    // instances are reused.
                    pAvatarView.onOpenAvatar.AddListener((AvatarView pOpenedAvatarView) => { HighlightAvatar(pOpenedAvatarView); });
                    ArtManager.Texture2DRequest pRequest = AvatarView.RequestImageForAvatarView(pAvatarView, pCustomizationItem);
                    lAvatarArtRequests.Add(pRequest);

                    // The card lookup is tried first, and the planeswalker lookup runs only if no
                    // card matches.
                    Entity pItem = pCustomizationItem.GetCard(this.m_pCardDB);
                    if (pItem != null)
                    {
                        CardData pCardData = pItem.GetComponent<CardData>();
                        // Planeswalker-typed cards are kept out of the browse list, so
                        // OpenSelectedAvatar finds index -1 for them and opens nothing.
                        if (pCardData != null && !pCardData.Types.Contains(CardType.Planeswalker))
                        {
                            this.m_lAvatarCardIds.Add(pItem.Id);
                        }
                    }
                    else
                    {
                        pItem = pCustomizationItem.GetPlaneswalker(this.m_pPlaneswalkerDB);
                        if (pItem != null)
                        {
                            Collection pCollection = ApplicationContextProxy.ApplicationContext.UserProfile.Collection;
                            Planeswalker pPlaneswalker = pCollection.GetPlaneswalkerByStaticId(pItem.Id, true, true);
                            // Unowned planeswalkers get a store state chosen in order: in store,
                            // then coming soon, then not available. Owned ones, or ones missing
                            // from the collection, get None.
                            if (pPlaneswalker != null && !pPlaneswalker.Owned)
                            {
                                if (pPlaneswalker.IsAvailableInStore)
                                {
                                    pAvatarView.SetStoreState(AvatarStoreState.IsAvailableInStore);
                                }
                                else if (pPlaneswalker.WillBeAvailableSoon)
                                {
                                    pAvatarView.SetStoreState(AvatarStoreState.WillBeAvailableSoon);
                                }
                                else
                                {
                                    pAvatarView.SetStoreState(AvatarStoreState.NotAvailable);
                                }
                            }
                            else
                            {
                                pAvatarView.SetStoreState(AvatarStoreState.None);
                            }
                        }
                    }

                    // Only unlocked views are auto-highlighted; HighlightAvatar on a locked view
                    // would open its details instead.
                    if (!pAvatarView.Locked)
                    {
                        if (!string.IsNullOrEmpty(this.m_sSelectedAvatarId))
                        {
                            string sAvatarId = pCustomizationItem.GetEntityId();
                            if (this.m_sSelectedAvatarId.Equals(sAvatarId))
                            {
                                HighlightAvatar(pAvatarView);
                            }
                        }
                    }

                    // Counts every spawned view; drives the filter label and the no-match message.
                    iAvatarCount++;
                }
            }

            // The localized format string receives the avatar count as its argument.
            this.m_pFiltersLabel.text = string.Format(Lorrorio.Localization.Localization.GetString("General_Filters"), iAvatarCount);

            if (iAvatarCount > 0)
            {
                this.m_pNoFilterMatch.SetActive(false);
            }
            else
            {
                this.m_pNoFilterMatch.SetActive(true);
            }
        }

        private void HighlightAvatar(AvatarView pSelectedAvatarView)
        {
            // A click on a locked or already highlighted view opens its details. The first click
            // on an unlocked view highlights it, and a second click opens it.
            if (pSelectedAvatarView.Locked || pSelectedAvatarView.IsHighlighted())
            {
                OpenSelectedAvatar(pSelectedAvatarView);
                return;
            }

            // The old highlight and button listener are cleared before the new ones are added, so
            // the button never holds SelectAvatar twice.
            if (this.m_pSelectedAvatarView != null)
            {
                this.m_pSelectedAvatarView.SetHighlightActive(false);
                this.m_pSelectAvatarButton.gameObject.SetActive(false);
                this.m_pSelectAvatarButton.onClick.RemoveListener(this.SelectAvatar);
            }

            this.m_pSelectedAvatarView = pSelectedAvatarView;
            // Stored so a later ShowAvatars call re-highlights this choice.
            this.m_sSelectedAvatarId = pSelectedAvatarView.CustomizationItem.GetEntityId();

            if (this.m_pSelectedAvatarView != null)
            {
                this.m_pSelectedAvatarView.SetHighlightActive(true);
                this.m_pSelectAvatarButton.gameObject.SetActive(true);
                this.m_pSelectAvatarButton.onClick.AddListener(this.SelectAvatar);
            }
        }

        private void SelectAvatar()
        {
            StartCoroutine(SelectAvatarCoroutine());
        }

        /// <summary>
        /// Runs as a coroutine so the backend request can be polled once per frame.
        /// </summary>
        private IEnumerator SelectAvatarCoroutine()
        {
            string sNewAvatar = string.Empty;
            UserProfile pUserProfile = ApplicationContextProxy.ApplicationContext.UserProfile;

            PlayerCustomData pCustomData = pUserProfile.GetCustomData();
            if (pCustomData != null)
            {
                // Only a null Avatar gets the configured default here; an empty string is left as
                // is.
                if (pCustomData.Avatar == null)
                {
                    pCustomData.Avatar = PlayerProfileController.GetCustomizationItem(null, GameUtility.GetConfigurationValueString("player_profile_customization_default_avatar_id")).Id;
                }
                // The result becomes the new PreviousAvatar; sNewAvatar is still empty when passed
                // in.
                sNewAvatar = GameUtility.GetNewPreviousItemState(this.m_pSelectedAvatarView.CustomizationItem, pCustomData.PreviousAvatar, pCustomData.Avatar, sNewAvatar);

                // The old values are kept so a failed save can restore them.
                string sOldPreviousAvatar = pCustomData.PreviousAvatar;
                string sOldAvatar = pCustomData.Avatar;
                pCustomData.PreviousAvatar = sNewAvatar;
                string sProfileCustomizationItemId = this.m_pSelectedAvatarView.CustomizationItem.GetEntityId();
                pCustomData.Avatar = sProfileCustomizationItemId;

                BackendServiceRequestRepo pRepo = ApplicationContextProxy.BackendServiceRequestRepo;
                // The factory sends pCustomData, which already holds the new avatar.
                IServiceRequestFactory pFactory = ServiceRequestFactory.CreateFactory(() =>
                {
                    return ProfileService.UpdatePlayerCustomData(pCustomData);
                });

                int iRequestId = pRepo.QueueBackendServiceRequest( "General_Loading", pFactory, new BackendServiceRequestSettings( true, false ) { AllowCancelOnError = true, ShowWaitingPopup = true});
                // Yields each frame until the queued request reports completion.
                while (!pRepo.IsBackendServiceRequestCompleted(iRequestId))
                {
                    yield return null;
                }

                // On failure both fields are restored and the coroutine exits, leaving the view
                // open with the selection intact.
                if (!pRepo.IsBackendServiceRequestSuccessful(iRequestId))
                {
                    pCustomData.PreviousAvatar = sOldPreviousAvatar;
                    pCustomData.Avatar = sOldAvatar;
                    yield break;
                }
            }

            // Reached after a successful save, or directly when there is no custom data to save.
            // It tracks the choice, then closes the view.
            CustomizationItem pCustomizationItem = this.m_pSelectedAvatarView.CustomizationItem;
            string sAvatarId = pCustomizationItem.GetEntityId();
            // Planeswalker items are tracked as "PwAvatar" and all other card types as
            // "CardAvatar".
            string sAvatarType = pCustomizationItem.GetData().CardType == CardType.Planeswalker ? "PwAvatar" : "CardAvatar";
            string sAvatarKey = pCustomizationItem.GetData().DisplayAssetName;
            SingletonBehaviour<MixpanelManager>.Instance.TrackAvatarSelected(sAvatarType, sAvatarKey, sAvatarId);

            HideAvatars();
            this.m_pSelectYourAvatarEventDispatcher.TriggerEvent(SelectYourAvatarEvents.Close);

            yield break;
        }

        private void OpenSelectedAvatar(AvatarView pSelectedAvatarView)
        {
            // Card avatars open the fullscreen viewer over all card avatar ids, focused on this
            // one. If the id is absent it returns without trying the planeswalker lookup.
            Entity pItem = pSelectedAvatarView.CustomizationItem.GetCard(this.m_pCardDB);
            if( pItem != null)
            {
                int iFocusedIndex = this.m_lAvatarCardIds.IndexOf(pItem.Id);
                if( iFocusedIndex >= 0 )
                {
                    CardFullscreenParameters pParameters = new CardFullscreenParameters()
                    {
                        CardIDs = m_lAvatarCardIds,
                        FocusedIndex = iFocusedIndex,
                        TransitionOriginPoint = pSelectedAvatarView.transform.position,
                        DuplicatesAllowed = true
                    };

                    ApplicationEventDispatcher pApplicationEventDispatcher = ApplicationContextProxy.ApplicationEventDispatcher;
                    // The parameters are set before the event fires so its handler can read them.
                    pApplicationEventDispatcher.ParameterObject = pParameters;
                    pApplicationEventDispatcher.TriggerEvent(ApplicationEvents.ShowCardFullscreen);
                }
                return;
            }

            pItem = pSelectedAvatarView.CustomizationItem.GetPlaneswalker(this.m_pPlaneswalkerDB);
            if( pItem != null)
            {
                Collection pCollection = ApplicationContextProxy.ApplicationContext.UserProfile.Collection;
                Planeswalker pPlaneswalker = pCollection.GetPlaneswalkerByStaticId(pItem.Id, true, true);
                // For a missing or unowned planeswalker, a locked preview is built and given the
                // experience computed for level 60 before it is shown.
                if (pPlaneswalker == null || !pPlaneswalker.Owned)
                {
                    pPlaneswalker = new Planeswalker(pItem, new PlaneswalkerInfo(), true);
                    pPlaneswalker.Locked = true;
                    pPlaneswalker.GainExperience(pPlaneswalker.CalculateExperienceRequiredToLevel(60));
                }

                this.m_pPlaneswalkerInfoView.gameObject.SetActive(true);
                this.m_pPlaneswalkerInfoView.Setup(pPlaneswalker);
            }
        }

        public void HideAvatars()
        {
            // Walks from the end so indices stay valid if Despawn removes entries from _spawned.
            for (int i = this.m_pAvatarSpawnPool._spawned.Count - 1; i >= 0; i--)
            {
                Transform pAvatar = this.m_pAvatarSpawnPool._spawned[i];
                AvatarView pAvatarView = pAvatar.GetComponent<AvatarView>();
                // Pooled instances are reused, so their click listeners must go before the next
                // spawn.
                pAvatarView.onOpenAvatar.RemoveAllListeners();
                this.m_pAvatarSpawnPool.Despawn(pAvatar);
            }

            // Cancels pending loads so none target views already returned to the pool.
            for (int i = lAvatarArtRequests.Count - 1; i >= 0; --i)
            {
                ArtManager.Texture2DRequest pRequest = lAvatarArtRequests[i];
                pRequest.Cancel();
                lAvatarArtRequests.RemoveAt(i);
            }

            // Cleared so the next ShowAvatars builds a list matching its own spawn order.
            this.m_lAvatarCardIds.Clear();
            if (this.m_pSelectedAvatarView != null)
            {
                this.m_pSelectedAvatarView.SetHighlightActive(false);
            }

            this.m_pSelectedAvatarView = null;
            // Mirrors HighlightAvatar: the button is hidden and its listener removed until a new
            // highlight.
            this.m_pSelectAvatarButton.gameObject.SetActive(false);
            this.m_pSelectAvatarButton.onClick.RemoveListener(this.SelectAvatar);
        }
    }
}
