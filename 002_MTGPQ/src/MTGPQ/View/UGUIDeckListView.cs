/*
 * Lists decks as pooled DeckView rows under a content root. A filter controller's collection
 * toggle picks which planeswalkers are used; their theme and custom decks are gathered, then
 * optionally filtered and sorted. Each call hides all current rows, returns them to a pool, and
 * re-binds pooled or new rows to the decks that pass the checks. A row click locks the "Show Deck"
 * input and opens deck editing, unless the caller gave its own handler. While enabled, the list
 * listens to four favorite-deck events and refreshes the favorite marker on its visible rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.UI;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MTGPQ.Utilities;
using Solmevio.UGUI;

namespace MTGPQ.View
{
    public class UGUIDeckListView : MonoBehaviour
    {
        #region member fields

        [SerializeField]
        private MainMenuEventDispatcher _mainMenuEventDispatcher;

        [SerializeField]
        private DeckBuildingEventDispatcher _deckBuildingEventDispatcher;

        [SerializeField]
        private GameObject _deckViewPrefab;

        [SerializeField]
        private Transform _contentRoot;

        /// <summary>
        /// Rows bound to the current list, in display order; a row is in this list or in the pool,
        /// never both.
        /// </summary>
        private readonly List<DeckView> _views = new List<DeckView>();
        /// <summary>
        /// Hidden rows kept for reuse. A Stack hands back the most recently hidden row first.
        /// </summary>
        private readonly Stack<DeckView> _deckViewsPool = new Stack<DeckView>();

        #endregion

        #region properties

        public int CurrentViewCount { get { return _views.Count; } }

        /// <summary>
        /// Returns a new array on each read, so changing it does not change the list.
        /// </summary>
        public DeckView[] CurrentViews { get { return _views.ToArray(); } }

        #endregion

        #region unity events

        protected virtual void OnEnable()
        {
            // These four subscriptions match the four removals in OnDisable, so a disabled list
            // gets no favorite refreshes.
            _deckBuildingEventDispatcher.OnAddFavoriteDeck.AddListener(RefreshFavoriteDecks);
            _deckBuildingEventDispatcher.OnAddingFavoriteDeck.AddListener(RefreshFavoriteDecks);
            _deckBuildingEventDispatcher.OnRemoveFavoriteDeck.AddListener(RefreshFavoriteDecks);
            _deckBuildingEventDispatcher.OnRemovingFavoriteDeck.AddListener(RefreshFavoriteDecks);
        }

        protected virtual void OnDisable()
        {
            _deckBuildingEventDispatcher.OnAddFavoriteDeck.RemoveListener(RefreshFavoriteDecks);
            _deckBuildingEventDispatcher.OnAddingFavoriteDeck.RemoveListener(RefreshFavoriteDecks);
            _deckBuildingEventDispatcher.OnRemoveFavoriteDeck.RemoveListener(RefreshFavoriteDecks);
            _deckBuildingEventDispatcher.OnRemovingFavoriteDeck.RemoveListener(RefreshFavoriteDecks);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Reads the collection toggle once and passes it to GetPlaneswalkers. When the toggle is
        /// off, decks with no cards are also removed from the list.
        /// </summary>
        public void ShowDecks(PwDeckFilterController pPwDeckFilterController)
        {
            var collectionToggle = pPwDeckFilterController.View.CollectionToggle.isOn;
            var planeswalkers = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkers(collectionToggle, false, false, !collectionToggle);
       
            ShowDecks(planeswalkers, pPwDeckFilterController, !pPwDeckFilterController.View.CollectionToggle.isOn);
        }

        /// <summary>
        /// Flattens the planeswalkers into one deck list: each planeswalker's theme decks, then its
        /// custom decks, in planeswalker order. Clicks on these rows always go to OnShowDeck,
        /// because no handler is passed on.
        /// </summary>
        public void ShowDecks(List<Planeswalker> planeswalkers, PwDeckFilterController filter, bool bRemoveEmptyDecks)
        {
            var sortedDecks = new List<Deck>();
            for (int i = 0; i < planeswalkers.Count; i++)
            {
                var pw = planeswalkers[i];
                sortedDecks.AddRange(pw.ThemeDecks);
                sortedDecks.AddRange(pw.CustomDecks);
            }

            if(bRemoveEmptyDecks)
            {
                // A deck counts as empty when Cards.Count is zero or less, so only decks with at
                // least one card stay.
                sortedDecks.RemoveAll((Deck d) => d.Cards.Count <= 0);
            }

            this.ShowDecks(sortedDecks, filter);
        }

        /// <summary>
        /// When filter is null the decks are shown as given, unfiltered and unsorted. Null entries
        /// are kept here and are only skipped when rows are built.
        /// </summary>
        public void ShowDecks(List<Deck> decks, PwDeckFilterController filter, Action<Deck> delOnShowDeck = null, UserProfile pUserProfile = null)
        {
            if (filter != null)
            {
                // Apply takes the list by ref, so it may replace the list that the sorting and the
                // loop below then use.
                filter.GetCurrentFilter().Apply(ref decks);
                filter.ApplySorting(decks);
            }

            var decksToPass = new List<KeyValuePair<Deck, Planeswalker>>();
            for (int i = 0; i < decks.Count; i++)
            {
                var deck = decks[i];
                if (deck != null)
                {
                    decksToPass.Add(new KeyValuePair<Deck, Planeswalker>(deck, deck.GetPlaneswalker()));
                }
                else
                {
                    decksToPass.Add(new KeyValuePair<Deck, Planeswalker>(deck, null));
                }
            }

            this.ShowDecksInternal(decksToPass, delOnShowDeck, pUserProfile);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Rebuilds the rows. Example: with 3 rows showing and a new list of 2 valid decks, all 3
        /// rows are hidden and pooled, 2 are popped and re-bound, and 1 stays hidden in the pool.
        /// </summary>
        private void ShowDecksInternal(List<KeyValuePair<Deck, Planeswalker>> decks, Action<Deck> delOnShowDeck = null, UserProfile pUserProfile = null)
        {
            for (int i = 0; i < _views.Count; i++)
            {
                _views[i].gameObject.SetActive(false);
                _deckViewsPool.Push(_views[i]);
            }

            // ValidateSegments only applies while the main menu parameter is a
            // DeckBuildingStateParameters. Any other parameter, or none, turns segment checks off.
            var parameters = _mainMenuEventDispatcher.Parameter as DeckBuildingStateParameters;
            var validateSegments = false;
            if (parameters != null)
            {
                validateSegments = parameters.ValidateSegments;
            }
            // Clearing comes after every row is pooled, so no row is lost between the two
            // collections.
            _views.Clear();
            for (int i = 0; i < decks.Count; i++)
            {
                var deck = decks[i].Key;
                if (deck == null)
                    continue;

                if (validateSegments && !deck.SegmentRequirementMet)
                    continue;

                var view = GetOrCreateView();
                _views.Add(view);

                // Pooled rows keep their old sibling index, so moving each one to the end makes
                // the on-screen order match the deck order.
                view.transform.SetAsLastSibling();
                DeckViewParameters param = new DeckViewParameters()
                {
                    Deck = decks[i].Key,
                    UserProfile = pUserProfile
                };
                view.Setup(param);
                view.ShowPlaneswalker(true);

                // The lambda captures the deck of this iteration. The "Show Deck" lock is set only
                // if it is not already held, then either the caller's handler or OnShowDeck runs.
                view.OnDeckButtonClicked.AddListener(() =>
                {
                    if(delOnShowDeck == null)
                    {
                        if (!UGUIUtility.IsInputLocked("Show Deck"))
                        {
                            UGUIUtility.InputLock("Show Deck");
                        }
                        this.OnShowDeck(deck);
                    }
                    else
                    {
                        if (!UGUIUtility.IsInputLocked("Show Deck"))
                        {
                            UGUIUtility.InputLock("Show Deck");
                        }
                        delOnShowDeck(deck);
                    }
                });
            }
        }

        /// <summary>
        /// Reactivates a pooled row if there is one. Otherwise it clones the prefab under the
        /// content root; worldPositionStays false keeps the prefab's local layout.
        /// </summary>
        private DeckView GetOrCreateView()
        {
            if (_deckViewsPool.Count > 0)
            {
                var value = _deckViewsPool.Pop();
                value.gameObject.SetActive(true);
                return value;
            }
            var clone = Instantiate(_deckViewPrefab);
            clone.transform.SetParent(_contentRoot, false);
            clone.transform.SetAsLastSibling();
            return clone.GetComponent<DeckView>();
        }

        private void OnShowDeck(Deck deck)
        {
            // The parameter is set before the event fires, so it is in place when DeckEdit is
            // triggered. Editing is allowed only if the deck's planeswalker is owned.
            _mainMenuEventDispatcher.Parameter = new DeckEditStateParameters()
            {
                Deck = deck,
                CanRename = true,
                CanEditDeck = deck.GetPlaneswalker().Owned,
                ExitOnSave = true,
                CanShowThemedDeckTuto = true,
                ShowInFrontierCamera = true
            };
            _deckBuildingEventDispatcher.OnDeckSelected.Invoke();
            _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckEdit);
        }

        public void RefreshData()
        {
            for (int i = 0; i < _views.Count; i++)
            {
                if (_views[i] != null)
                {
                    _views[i].RefreshData();
                }
            }
        }

        public void RefreshFavoriteDecks()
        {
            for (int i = 0; i < _views.Count; i++)
            {
                // Hidden or disabled rows are skipped, including pooled rows that have been
                // deactivated.
                if (_views[i] != null && _views[i].isActiveAndEnabled)
                {
                    _views[i].RefreshFavoriteDeckUI();
                }
            }
        }

        #endregion
    }
}
