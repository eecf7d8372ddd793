/*
 * Fills a horizontal list under m_pDeckListRoot with the user's favorite decks, then empty slots
 * that open deck building, then locked placeholder slots up to a configured maximum. Reading the
 * favorites through GetValidFavoriteDecks also clears VIP decks whose segment requirement is unmet
 * and saves each such change in a coroutine, with RemoveFavoriteCallback reporting the result.
 * UpdateUI rebuilds the whole list whenever a favorite add or remove event fires on the
 * deck-building dispatcher. The list is shown or cleared as the DeckAndPlaneswalkerListView
 * switches between its deck and planeswalker tabs. Clicking a spawned deck stores edit parameters
 * on the main menu dispatcher and then triggers the deck edit event.
 */
using Lorrorio.Core;
using Lorrorio.Core.Extensions;
using Lorrorio.Tween;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using Solmevio.UGUI;
using Solmevio.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
    public class UGUIFavoriteDeckListView : MonoBehaviour
    {
        [Header("Favorite Decks")]
        [SerializeField]
        private DeckView m_pDeckViewPrefab;
        [SerializeField]
        private GameObject m_pUnlockedDeckSlotPrefab;
        [SerializeField]
        private GameObject m_pLockedDeckSlotPrefab;
        [SerializeField]
        private RectTransform m_pDeckListRoot;
        [SerializeField]
        private ScrollRect m_pScrollRect;
        [SerializeField]
        private GameObject m_pEmptyListContent;

        [Header("UI")]
        [SerializeField]
        public DeckAndPlaneswalkerListView m_pListView;

        [SerializeField]
        private GameObject m_pHidePlaneswalkerTabPanel;

        [Header("Event Dispatchers")]

        [SerializeField]
        private MainMenuEventDispatcher m_pMainMenuEventDispatcher;

        [SerializeField]
        private DeckBuildingEventDispatcher m_pDeckBuildingEventDispatcher;        

        /// <summary>
        /// Used only when no list view is assigned: it decides whether Awake fills the list at
        /// once. With a list view, its deck tab event fills the list instead.
        /// </summary>
        [SerializeField]
        protected bool m_bInitializeOnWake = true;

        /// <summary>
        /// Cached by GetGameConfig on first use.
        /// </summary>
        private IGameConfigurationDatabase m_pGameConfig;

        protected virtual void Awake()
        {
            // Each of the four add and remove events, both the in-progress and the finished forms,
            // rebuilds the whole list. OnDestroy removes the same four listeners.
            m_pDeckBuildingEventDispatcher.OnAddingFavoriteDeck.AddListener(UpdateUI);
            m_pDeckBuildingEventDispatcher.OnAddFavoriteDeck.AddListener(UpdateUI);
            m_pDeckBuildingEventDispatcher.OnRemoveFavoriteDeck.AddListener(UpdateUI);
            m_pDeckBuildingEventDispatcher.OnRemovingFavoriteDeck.AddListener(UpdateUI);

            if (m_pHidePlaneswalkerTabPanel != null)
            {
                // The parameter may be absent or of another type. In that case a default instance
                // is used, so the panel takes the default HidePlaneswalkerTab value.
                DeckBuildingStateParameters pParam = m_pMainMenuEventDispatcher.Parameter as DeckBuildingStateParameters ?? new DeckBuildingStateParameters();
                bool bHidePlaneswalkerTab = pParam.HidePlaneswalkerTab;
                m_pHidePlaneswalkerTabPanel.SetActive(bHidePlaneswalkerTab);

            }

            if (m_pListView != null)
            {
                m_pListView.OnShowDecks.AddListener(ShowFavoriteDecks);
                m_pListView.OnShowPlaneswalkers.AddListener(HideFavoriteDecks);
            }
            else
            {
                // In the case that the DeckAndPlaneswalkerListView does not exist, we need to manually toggle on Favorite Deck
                if (m_bInitializeOnWake)
                {
                    ShowFavoriteDecks();
                }
            }
        }        

        /// <summary>
        /// Mirrors Awake. Without a list view the children are cleared here, because no tab event
        /// will do it.
        /// </summary>
        protected virtual void OnDestroy()
        {
            m_pDeckBuildingEventDispatcher.OnAddFavoriteDeck.RemoveListener(UpdateUI);            
            m_pDeckBuildingEventDispatcher.OnRemoveFavoriteDeck.RemoveListener(UpdateUI);
            m_pDeckBuildingEventDispatcher.OnAddingFavoriteDeck.RemoveListener(UpdateUI);
            m_pDeckBuildingEventDispatcher.OnRemovingFavoriteDeck.RemoveListener(UpdateUI);

            if (m_pListView != null)
            {
                m_pListView.OnShowDecks.RemoveListener(ShowFavoriteDecks);
                m_pListView.OnShowPlaneswalkers.RemoveListener(HideFavoriteDecks);
            }
            else
            {
                HideFavoriteDecks();
            }
        }

        private void ShowDeck(Deck deck)
        {
            // The parameters are stored before OnDeckSelected and the DeckEdit trigger, so they
            // are already on the dispatcher when those fire. Renaming is always allowed, but
            // editing is allowed only when the deck's planeswalker is owned.
            m_pMainMenuEventDispatcher.Parameter = new DeckEditStateParameters
            {
                Deck = deck,
                CanRename = true,
                CanEditDeck = deck.GetPlaneswalker().Owned,
                ExitOnSave = true,
                CanShowThemedDeckTuto = true,
                ShowInFrontierCamera = true
            };

            // The lock is taken only when it is not already held under this name.
            if (!UGUIUtility.IsInputLocked("Show Deck"))
            {
                UGUIUtility.InputLock("Show Deck");
            }

            m_pDeckBuildingEventDispatcher.OnDeckSelected.Invoke();            
            m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckEdit);
        }

        public void CloseFavoriteDeck()
        {
            // This acts only when the current parameter is deck-building parameters. It clears the
            // two flags that an empty slot's click sets to true.
            DeckBuildingStateParameters pDeckBuildingParams = m_pMainMenuEventDispatcher.Parameter as DeckBuildingStateParameters;
            if (pDeckBuildingParams != null)
            {
                pDeckBuildingParams.HidePlaneswalkerTab = false;
                pDeckBuildingParams.OpenAtDecks = false;
            }
            m_pDeckBuildingEventDispatcher.TriggerEvent(DeckEvents.CloseFavoriteDecks);
        }

        /// <summary>
        /// Looks the database up once through the static locator and keeps it in m_pGameConfig for
        /// later calls.
        /// </summary>
        protected IGameConfigurationDatabase GetGameConfig()
        {
            if (m_pGameConfig == null)
            {
                m_pGameConfig = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>();
            }

            return m_pGameConfig;
        }

        private void ShowFavoriteDecks()
        {
            ShowFavoriteDecks(GetValidFavoriteDecks(), false);
        }

        /// <summary>
        /// Example with 2 decks, 5 favorite entries and a configured maximum of 8: deck views take
        /// indices 0 to 1, unlocked slots take 2 to 4, and locked slots take 5 to 7, so there are 8
        /// children in all. With bHideEmptyDecks true, only deck views are added.
        /// </summary>
        public void ShowFavoriteDecks(List<Deck> lDecks, bool bHideEmptyDecks)
        {
            Collection pCollection = ApplicationContextProxy.UserProfile.Collection;

            // Delete any preexisting deck views
            for (int i = m_pDeckListRoot.childCount - 1; i >= 0; --i)
            {
                // Unity destroys these at the end of the frame, so they are still children while
                // the new views are being added.
                Destroy(m_pDeckListRoot.GetChild(i).gameObject);
            }
            int iChild = 0;

            // iChild advances for every deck in lDecks, including decks whose segment requirement
            // is unmet. Those decks get no view but still use up a slot index.
            for (; iChild < lDecks.Count; ++iChild)
            {
                Deck deck = lDecks[iChild];

                if (deck.SegmentRequirementMet)
                    SpawnDeck(lDecks[iChild]);
            }

            // The count includes entries that hold the empty slot id. It bounds the unlocked
            // slots, and indices at or above it get locked slots.
            int maxFavorites = pCollection.FavoriteDecks.Count;
            if (!bHideEmptyDecks)
            {
                for (; iChild < maxFavorites; ++iChild)
                {
                    GameObject pDeckSlot = Instantiate(m_pUnlockedDeckSlotPrefab);
                    pDeckSlot.transform.SetParent(m_pDeckListRoot, false);

                    pDeckSlot.transform.SetAsLastSibling();

                    var addButton = pDeckSlot.GetComponent<Button>();
                    if (addButton != null)
                    {
                        // Each empty slot opens deck building on the deck tab, with the
                        // planeswalker tab hidden and segment validation on. The parameters are
                        // stored before the event fires.
                        addButton.onClick.AddListener(() =>
                        {
                            DeckBuildingStateParameters pParams = new DeckBuildingStateParameters
                            {
                                HidePlaneswalkerTab = true,
                                OpenAtDecks = true,
                                ValidateSegments = true
                            };
                                
                            m_pMainMenuEventDispatcher.Parameter = pParams;
                            m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckBuilding);
                        });
                    }
                }


                // Add a number of inventory slot that goes unused...
                var lockedFavoriteDecksCount = GetGameConfig().GetConfigurationValue<int>("max_favorite_deck_slots");
                // If the configured maximum is not above the current index, no locked slots are
                // added.
                for (; iChild < lockedFavoriteDecksCount; ++iChild)
                {
                    GameObject pLockedDeckSlot = Instantiate(m_pLockedDeckSlotPrefab);
                    pLockedDeckSlot.transform.SetParent(m_pDeckListRoot, false);

                    pLockedDeckSlot.transform.SetAsLastSibling();
                }
            }

            if (m_pEmptyListContent != null)
            {
                // iChild is 0 only when lDecks is empty and no slot was added. That happens when
                // empty slots are hidden, or when there are no favorite entries and the configured
                // maximum is not above 0.
                if (iChild == 0)
                {
                    m_pEmptyListContent.SetActive(true);
                }
                else
                {
                    m_pEmptyListContent.SetActive(false);
                }
            }

            if (m_pScrollRect != null)
            {
                // reset to the first page
                Scheduler.Execute(() => m_pScrollRect.horizontalNormalizedPosition = 0, null);
            }
        }

        /// <summary>
        /// Reads the empty-slot marker id from game configuration and filters the user's favorite
        /// entries against it.
        /// </summary>
        public List<Deck> GetValidFavoriteDecks()
        {
            Collection pCollection = ApplicationContextProxy.UserProfile.Collection;

            string sEmptyDeckSlotId = GetGameConfig().GetConfigurationValue("empty_deck_slot_id");

            return GetValidFavoriteDecks(pCollection, sEmptyDeckSlotId);
        }

        /// <summary>
        /// Entries that hold the marker id, or an id with no deck in the inventory, are skipped. A
        /// VIP deck whose segment requirement is unmet is reset to the marker in place and saved,
        /// so it is left out of both the returned list and the stored favorites. All other decks
        /// are returned in favorite order.
        /// </summary>
        private List<Deck> GetValidFavoriteDecks(Collection pUserCollection, string sEmptyDeckSlotId)
        {
            List<FavoriteDeck> pFavoriteDeckList = pUserCollection.FavoriteDecks;
            List<Deck> pValidDecks = new List<Deck>();

            foreach (FavoriteDeck pFavoriteDeck in pFavoriteDeckList)
            {
                if (string.Equals(pFavoriteDeck.GetDeckId(), sEmptyDeckSlotId))
                    continue;

                Deck pFavoriteCharacter = pUserCollection.GetDeckByInventoryId(pFavoriteDeck.GetDeckId());

                if (pFavoriteCharacter == null)
                    continue;

                if (pFavoriteCharacter.IsDeckVIP && !pFavoriteCharacter.SegmentRequirementMet)
                {
                    // Remove from users favorites
                    pFavoriteDeck.SetDeckId(sEmptyDeckSlotId);
                    // Each removal starts its own request, and RemoveFavoriteCallback runs once
                    // per request.
                    SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(FavoriteDeckUtils.SaveFavoriteDeckRequest(pFavoriteDeck, RemoveFavoriteCallback));
                }
                else
                {
                    pValidDecks.Add(pFavoriteCharacter);
                }
            }

            return pValidDecks;
        }
        
        /// <summary>
        /// A null status or an Error state is logged as an error. Success is logged and raises
        /// OnRemovedFavoriteDeck, and any other state logs nothing. The input lock is released in
        /// every case.
        /// </summary>
        private void RemoveFavoriteCallback(IServiceRequestStatus pServiceRequestStatus)
        {
            if (pServiceRequestStatus == null
                || pServiceRequestStatus.State == ServiceRequestStatusState.Error)
            {
                Debug.LogError(pServiceRequestStatus != null ? pServiceRequestStatus.Error : (object)"Failed to remove Favorite Deck");
            }
            else if (pServiceRequestStatus.State == ServiceRequestStatusState.Success)
            {
                Debug.Log("Removed Favorite Deck");
                m_pMainMenuEventDispatcher.TriggerEvent(MainMenuEvents.OnRemovedFavoriteDeck);
            }

            UGUIUtility.InputUnlock("Favorite Deck");
        }

        /// <summary>
        /// Deck views have their favorite button disabled before Destroy, which Unity carries out
        /// at the end of the frame. Slot objects are destroyed directly.
        /// </summary>
        public void HideFavoriteDecks()
        {
            int iChildCount = m_pDeckListRoot.transform.childCount;
            for (int i = iChildCount - 1; i >= 0; --i)
            {
                var child = m_pDeckListRoot.GetChild(i);

                var deckView = child.GetComponent<DeckView>();
                if (deckView != null)
                {
                    deckView.DisableFavoriteDeckButton();
                }
                
                Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// Clears the list, then rebuilds it from GetValidFavoriteDecks, which may clear invalid
        /// VIP favorites again.
        /// </summary>
        private void UpdateUI()
        {
            HideFavoriteDecks();
            ShowFavoriteDecks();
        }

        private void SpawnDeck(Deck pDeck)
        {
            // SetAsFirstSibling puts each new deck before the ones spawned earlier. Decks
            // therefore appear in reverse of lDecks order, all ahead of the slots added after
            // them.
            var pDeckView = Instantiate(m_pDeckViewPrefab);
            pDeckView.transform.SetParent(m_pDeckListRoot, false);
            pDeckView.transform.SetAsFirstSibling();

            DeckViewParameters param = new DeckViewParameters
            {
                Deck = pDeck
            };
            
            pDeckView.Setup(param);
            pDeckView.ShowPlaneswalker(true);

            // The lambda captures pDeck, so each view opens its own deck.
            pDeckView.OnDeckButtonClicked.AddListener(() =>
            {
                ShowDeck(pDeck);
            });
        }

    }
}
