/*
 * Drives the deck-building screen: it keeps the selected planeswalker's deck and the filtered card
 * collection in step with the views, and routes user events to DeckManager's coroutines. Start
 * waits until Initialized is set, subscribes to DeckManager and EventDispatcher events, and then
 * shows the current planeswalker; OnDestroy removes the listeners again. Deck edits are
 * asynchronous. Each request sets _isModifyingDeck and starts a DeckManager coroutine, and the
 * matching DeckManager callback clears the flag and rebuilds the lists through
 * RefreshDisplayedCards. Screen transitions run as coroutines that queue behind one another
 * through _isAnimating, and _isInDeckEdit gates every deck change.
 */
using Lorrorio.Core;
using Lorrorio.UI;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.View;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.Controller
{
	public class DeckBuildingController : MonoBehaviour
	{
		/// <summary>
		/// Set while a transition coroutine is running; each transition waits until it is false
		/// before starting, so only one runs at a time.
		/// </summary>
		private bool _isAnimating;

		/// <summary>
		/// True while the fullscreen card view is open, so transitions know to close it first.
		/// </summary>
		private bool _detailsShown;

		/// <summary>
		/// Chooses the collection source: every eligible card in the database (AllCards) or only
		/// the cards the player holds (AllCardsInCollection).
		/// </summary>
		private bool _areAllCardsShown;

		/// <summary>
		/// Becomes true only after the edit view has finished showing, and goes false as soon as
		/// the return to the planeswalker starts. AllowDeckModifications requires it.
		/// </summary>
		private bool _isInDeckEdit;

		/// <summary>
		/// Set before a DeckManager deck operation starts and cleared by that operation's callback
		/// (or by OnDeckSaved), so only one change can be pending at a time.
		/// </summary>
		private bool _isModifyingDeck;

		/// <summary>
		/// Starts true, so the list first shows the deck rather than the collection.
		/// </summary>
		private bool _isDeckShown = true;

		private UserProfile _profile;

		private Collection _collection;

		private Planeswalker _planeswalker;

		private MainMenuContext _menuContext;

		/// <summary>
		/// Cache of wrapped collection cards, filled by AllCardsInCollection. Entries are added but
		/// never removed, and the same list instance is returned to every caller.
		/// </summary>
		private List<CollectionCard> _collectionCards = new List<CollectionCard>();

		/// <summary>
		/// Starts true and only goes false once DoAnimateEditDeck completes.
		/// DoAnimateShowPlaneswalker never sets it back.
		/// </summary>
		private bool _isTransitioningToEditDeck = true;

		public ICardDatabase CardDatabase
		{
			get;
			set;
		}

		public DeckBuildingFilterController FilterController
		{
			get;
			set;
		}

		public DeckBuildingEventDispatcher EventDispatcher
		{
			get;
			set;
		}

		public UGUIDeckBuildingNotificationView NotificationView
		{
			get;
			set;
		}

		public List<UGUILoadoutView> LoadoutViews
		{
			get;
			set;
		}

		public UGUIDeckBuildingView DeckBuildingView
		{
			get;
			set;
		}

		public UGUIEditView EditView
		{
			get;
			set;
		}

		public UGUICollectionView CollectionView
		{
			get;
			set;
		}

		public UGUIPlaneswalkerSelectionView PlaneswalkerSelectionView
		{
			get;
			set;
		}

		public UGUIPlaneswalkerInfoView PlaneswalkerInfoView
		{
			get;
			set;
		}

		public UGUIPlaneswalkerStoryView PlaneswalkerStoryView
		{
			get;
			set;
		}

		public UGUIFullscreenCollectionView FullscreenView
		{
			get;
			set;
		}

		public UGUITabView TabView
		{
			get;
			set;
		}

		public UGUIBaseDeckListView PlaneswalkerDeckList
		{
			get;
			set;
		}

		/// <summary>
		/// Filtered collection view of the cards, rebuilt on every RefreshDisplayedCards call;
		/// GetPropositionCandidates reads whatever the last refresh left here.
		/// </summary>
		public List<CollectionCard> CollectionCards
		{
			get;
			private set;
		}

		/// <summary>
		/// Owned cards matching the planeswalker's card ids, in deck order, rebuilt from the
		/// planeswalker on every refresh.
		/// </summary>
		public List<CollectionCard> DeckCards
		{
			get;
			private set;
		}

		public QuickImprovementTutorial QuickImprovementTutorial
		{
			get;
			set;
		}

		public DeckBuildingTutorial DeckBuildingTutorial
		{
			get;
			set;
		}

		public ProgressionEventDispatcher ProgressionEventDispatcher { get; set; }

		public Planeswalker CurrentPlaneswalker
		{
			get
			{
				return this._planeswalker;
			}
		}

		public bool IsInDeckEdit
		{
			get
			{
				return this._isInDeckEdit;
			}
		}

		public bool Initialized
		{
			get;
			set;
		}

		public bool IsTransitioningToEditDeck
		{
			get
			{
				return this._isTransitioningToEditDeck;
			}
		}

		private void Awake()
		{
			// Cached once; the current planeswalker comes from the profile's stored id until a
			// selection event replaces it.
			this._profile = ApplicationContextProxy.UserProfile;
			this._collection = this._profile.Collection;
			this._planeswalker = this._collection.GetPlaneswalker(this._profile.CurrentPlaneswalkerId);
			this._menuContext = UnityEngine.Object.FindObjectOfType<MainMenuContext>();
			this.CollectionCards = new List<CollectionCard>();
			this.DeckCards = new List<CollectionCard>();
		}

		/// <summary>
		/// Runs as a coroutine so that subscription and first display wait until another component
		/// sets Initialized and has assigned the dispatchers and views used below.
		/// </summary>
		private IEnumerator Start()
		{
			while (!this.Initialized)
			{
				yield return null;
			}
			DeckManager.Instance.OnDeckAutoFilled.AddListener(new UnityAction(this.OnAutoFilled));
			DeckManager.Instance.OnDeckCleared.AddListener(new UnityAction(this.OnCleared));
			DeckManager.Instance.OnCardAddedToDeck.AddListener(new UnityAction<CollectionCard>(this.OnCardAdded));
			DeckManager.Instance.OnCardRemovedFromDeck.AddListener(new UnityAction<CollectionCard>(this.OnCardRemoved));
			DeckManager.Instance.OnDeckSaved.AddListener(new UnityAction<bool>(this.OnDeckSaved));
			this.EventDispatcher.OnFilterValueChangedEvent.AddListener(new UnityAction(this.OnFilterValuesChanged));
			this.EventDispatcher.OnShowDeckEvent.AddListener(new UnityAction<bool>(this.OnShowDeck));
			this.EventDispatcher.OnClearDeckEvent.AddListener(new UnityAction(this.OnClearDeck));
			this.EventDispatcher.OnAutoFillEvent.AddListener(new UnityAction(this.OnAutoFill));
			this.EventDispatcher.OnEditSelectedDeckEvent.AddListener(new UnityAction(this.OnEditSelectedDeck));
			this.EventDispatcher.OnCancelDeckEditEvent.AddListener(new UnityAction(this.OnCancelDeckEdit));
			this.EventDispatcher.OnContinueDeckEditEvent.AddListener(new UnityAction(this.OnContinueDeckEdit));
			this.EventDispatcher.OnDeckInvalidEvent.AddListener(new UnityAction(this.OnDeckInvalid));
			this.EventDispatcher.OnSaveDeckEditEvent.AddListener(new UnityAction(this.OnSaveDeckEdit));
			this.EventDispatcher.OnAddCardToDeckEvent.AddListener(new UnityAction<CollectionCard>(this.AddCard));
			this.EventDispatcher.OnRemoveCardFromDeckEvent.AddListener(new UnityAction<CollectionCard>(this.RemoveCard));
			this.EventDispatcher.OnValidateReplaceCardEvent.AddListener(new UnityAction<CollectionCard, CollectionCard, bool>(this.OnValidateReplaceCard));
			this.EventDispatcher.OnSelectPlaneswalkerEvent.AddListener(new UnityAction<Planeswalker>(this.OnSelectPlaneswalker));
			this.EventDispatcher.OnShowDetailsEvent.AddListener(new UnityAction<CollectionCard>(this.OnShowDetails));
			this.EventDispatcher.OnHideDetailsEvent.AddListener(new UnityAction(this.OnHideDetails));
			this.EventDispatcher.OnChangeTabEvent.AddListener(new UnityAction<int>(this.OnChangeTab));
			this.EventDispatcher.OnRefreshTabEvent.AddListener(new UnityAction(this.OnRefreshTab));
			this.EventDispatcher.OnQuickEditDeckEvent.AddListener(new UnityAction(this.OnQuickImprovement));
			this.EventDispatcher.OnQuickEditDeckCloseEvent.AddListener(new UnityAction(this.OnQuitImprovementClosed));
			this.EventDispatcher.OnShowAllCardsEvent.AddListener(new UnityAction<bool>(this.OnShowAllCards));
			this.EventDispatcher.OnTransformPlaneswalkerEvent.AddListener(new UnityAction(this.OnTransformPlaneswalker));
            // These two handlers lock planeswalker selection while experience is being committed
            // and unlock it again when the user finishes that view.
            this.ProgressionEventDispatcher.AddListener(ProgressionEvents.UserFinishedView, OnTrainingEnd);
            this.ProgressionEventDispatcher.AddListener(ProgressionEvents.CommitExperienceGain, OnTrainingStart);
            this.FullscreenView.OnIndexChange.AddListener(new UnityAction(this.OnFullscreenCardChanged));
			yield return base.StartCoroutine(this.LoadCards());
			// The screen always opens outside edit mode with no pending change and no details
			// open, so deck changes are refused until the edit transition runs.
			this._isInDeckEdit = false;
			this._detailsShown = false;
			this._isModifyingDeck = false;
			this.PlaneswalkerSelectionView.Show();
			// Takes the planeswalker that the selection view shows rather than the profile's
			// stored one, which also rebuilds the lists and the info panels.
			this.OnSelectPlaneswalker(this.PlaneswalkerSelectionView.GetCurrentPlaneswalker());
			this.CollectionView.ShowDeck(true);
			// During the first-run menu tutorial, tabs 1 and 2 are disabled (OnChangeTab then
			// skips them), the deck is opened, and the edit button is locked before the
			// quick-improvement tutorial starts.
			if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
			{
				this.TabView.SetSelectedTab(0, true);
				this.TabView.SetTabInactive(1, true);
				this.TabView.SetTabInactive(2, true);
				this.OnRefreshTab();
				this.PlaneswalkerSelectionView.OnDeckClick();
				this.DeckBuildingView.SetEditButtonInteratable(false);
				this.QuickImprovementTutorial.QuickImprovementTutorialStart();
			}
			else
			{
				this.TabView.SetSelectedTab(0, true);
				this.OnRefreshTab();
			}
		}

		/// <summary>
		/// Mirrors the subscriptions made in Start for the DeckManager singleton, the dispatchers
		/// and the fullscreen view.
		/// </summary>
		private void OnDestroy()
		{
			DeckManager.Instance.OnCardAddedToDeck.RemoveListener(new UnityAction<CollectionCard>(this.OnCardAdded));
			DeckManager.Instance.OnCardRemovedFromDeck.RemoveListener(new UnityAction<CollectionCard>(this.OnCardRemoved));
			DeckManager.Instance.OnDeckAutoFilled.RemoveListener(new UnityAction(this.OnAutoFilled));
			DeckManager.Instance.OnDeckCleared.RemoveListener(new UnityAction(this.OnCleared));
			DeckManager.Instance.OnDeckSaved.RemoveListener(new UnityAction<bool>(this.OnDeckSaved));
			this.EventDispatcher.OnFilterValueChangedEvent.RemoveListener(new UnityAction(this.OnFilterValuesChanged));
			this.EventDispatcher.OnShowDeckEvent.RemoveListener(new UnityAction<bool>(this.OnShowDeck));
			this.EventDispatcher.OnClearDeckEvent.RemoveListener(new UnityAction(this.OnClearDeck));
			this.EventDispatcher.OnAutoFillEvent.RemoveListener(new UnityAction(this.OnAutoFill));
			this.EventDispatcher.OnEditSelectedDeckEvent.RemoveListener(new UnityAction(this.OnEditSelectedDeck));
			this.EventDispatcher.OnCancelDeckEditEvent.RemoveListener(new UnityAction(this.OnCancelDeckEdit));
			this.EventDispatcher.OnContinueDeckEditEvent.RemoveListener(new UnityAction(this.OnContinueDeckEdit));
			this.EventDispatcher.OnDeckInvalidEvent.RemoveListener(new UnityAction(this.OnDeckInvalid));
			this.EventDispatcher.OnSaveDeckEditEvent.RemoveListener(new UnityAction(this.OnSaveDeckEdit));
			this.EventDispatcher.OnAddCardToDeckEvent.RemoveListener(new UnityAction<CollectionCard>(this.AddCard));
			this.EventDispatcher.OnRemoveCardFromDeckEvent.RemoveListener(new UnityAction<CollectionCard>(this.RemoveCard));
			this.EventDispatcher.OnValidateReplaceCardEvent.RemoveListener(new UnityAction<CollectionCard, CollectionCard, bool>(this.OnValidateReplaceCard));
			this.EventDispatcher.OnSelectPlaneswalkerEvent.RemoveListener(new UnityAction<Planeswalker>(this.OnSelectPlaneswalker));
			this.EventDispatcher.OnShowDetailsEvent.RemoveListener(new UnityAction<CollectionCard>(this.OnShowDetails));
			this.EventDispatcher.OnHideDetailsEvent.RemoveListener(new UnityAction(this.OnHideDetails));
			this.EventDispatcher.OnChangeTabEvent.RemoveListener(new UnityAction<int>(this.OnChangeTab));
			this.EventDispatcher.OnRefreshTabEvent.RemoveListener(new UnityAction(this.OnRefreshTab));
			this.EventDispatcher.OnQuickEditDeckEvent.RemoveListener(new UnityAction(this.OnQuickImprovement));
			this.EventDispatcher.OnQuickEditDeckCloseEvent.RemoveListener(new UnityAction(this.OnQuitImprovementClosed));
			this.EventDispatcher.OnShowAllCardsEvent.RemoveListener(new UnityAction<bool>(this.OnShowAllCards));
            this.ProgressionEventDispatcher.RemoveListener(ProgressionEvents.UserFinishedView, OnTrainingEnd);
            this.ProgressionEventDispatcher.RemoveListener(ProgressionEvents.CommitExperienceGain, OnTrainingStart);
            this.FullscreenView.OnIndexChange.RemoveListener(new UnityAction(this.OnFullscreenCardChanged));
		}

		private void Update()
		{
			// Polls each frame, and only calls HideTabs when the tab state disagrees with whether
			// a planeswalker is selected, so the call is made on changes alone.
			if (this.PlaneswalkerSelectionView.GetCurrentPlaneswalker() == null && !this.DeckBuildingView.TabsHidden())
			{
				this.DeckBuildingView.HideTabs(true);
			}
			else if (this.PlaneswalkerSelectionView.GetCurrentPlaneswalker() != null && this.DeckBuildingView.TabsHidden())
			{
				this.DeckBuildingView.HideTabs(false);
			}
		}

		/// <summary>
		/// Rebuilds DeckCards and CollectionCards from the current planeswalker, filter and source
		/// mode, then fills the collection view with one of them depending on _isDeckShown. Pass
		/// false when the planeswalker deck list and the loadout counters don't need redrawing.
		/// </summary>
		private void RefreshDisplayedCards(bool refreshDeck = true)
		{
			this.DeckCards = this.FilterDeck(this._planeswalker);
			CollectionCardFilter currentFilter = this.FilterController.GetCurrentFilter();
			ManaData manaData = this._planeswalker.Data.Mana;
			// Colorless is set to 1 on this mana value before it is handed to ActivateColorFilter
			// below.
			manaData.Colorless = 1;
			List<CollectionCard> all;
			if (this._areAllCardsShown)
			{
				all = this.AllCards();
			}
			else
			{
				all = this.AllCardsInCollection();
			}
			// FilterCollection works on a copy, so the cached list returned by
			// AllCardsInCollection keeps every card.
			this.CollectionCards = this.FilterCollection(all, currentFilter);
			this.FilterController.ActivateColorFilter(manaData);
			// Deck mode shows the deck unsorted with its cards force-enabled; collection mode
			// sorts the filtered cards first. In both, an empty result resets both counters to 0
			// and empties the list.
			if (this._isDeckShown)
			{
				if (this.DeckCards.Count > 0)
				{
					this.CollectionView.ForceEnableCards(true);
					this.CollectionView.RefreshTotalCount(this.DeckCards.Count);
					this.CollectionView.RefreshDeckCount(this.DeckCards.Count);
					this.CollectionView.Show(this.DeckCards, false);
				}
				else
				{
					this.CollectionView.RefreshTotalCount(0);
					this.CollectionView.RefreshDeckCount(0);
					this.CollectionView.EmptyList();
				}
			}
			else
			{
				this.FilterController.ApplySorting(this.CollectionCards);
				if (this.CollectionCards.Count > 0)
				{
					this.CollectionView.ForceEnableCards(false);
					this.CollectionView.RefreshTotalCount(this.CollectionCards.Count);
					// The deck count stays the deck size even when the collection is listed, while
					// the total is the number of filtered collection cards.
					this.CollectionView.RefreshDeckCount(this.DeckCards.Count);
					this.CollectionView.Show(this.CollectionCards, false);
				}
				else
				{
					this.CollectionView.RefreshTotalCount(0);
					this.CollectionView.RefreshDeckCount(0);
					this.CollectionView.EmptyList();
				}
			}
			// The deck-tab tween data is told whether the deck holds exactly kMaxCardsInDeck
			// cards.
			this.CollectionView.UpdateDeckTabTweenData(this.DeckCards.Count == Constants.kMaxCardsInDeck);
			if (refreshDeck)
			{
				this.RefreshDeck();
			}
		}

		/// <summary>
		/// Redraws the planeswalker deck list and, in every loadout view, the overall card count (0
		/// to kMaxCardsInDeck) and the creature, spell and support counts against the
		/// planeswalker's limits. For example, with CreaturesMax 6 and four creature-category cards
		/// in DeckCards, each view gets (6, 4).
		/// </summary>
		private void RefreshDeck()
		{
			this.PlaneswalkerDeckList.Show(this.DeckCards);
			using (List<UGUILoadoutView>.Enumerator enumerator = this.LoadoutViews.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					UGUILoadoutView current = enumerator.Current;
					current.RefreshCardLimits(0, Constants.kMaxCardsInDeck, this.DeckCards.Count, this._isDeckShown);
					current.RefreshCreatureLimits(this._planeswalker.CreaturesMax, DeckManager.Instance.GetCardCountByTypes(this.DeckCards, FilterUtilities.CreatureCategoryTypes, null));
					current.RefreshSpellLimits(this._planeswalker.SpellsMax, DeckManager.Instance.GetCardCountByTypes(this.DeckCards, FilterUtilities.SpellCategoryTypes, null));
					current.RefreshSupportLimits(this._planeswalker.SupportsMax, DeckManager.Instance.GetCardCountByTypes(this.DeckCards, FilterUtilities.SupportCategoryTypes, null));
				}
			}
		}

		/// <summary>
		/// Switches the list between deck and collection. The deck itself is unchanged, so the deck
		/// list isn't redrawn; the tutorial only hears about it when the collection is opened
		/// before the deck-building tutorial is complete.
		/// </summary>
		public void OnShowDeck(bool isShown)
		{
			if (!isShown && !ApplicationContextProxy.UserProfile.Tutorials.CompletedDeckBuildingFTUE )
			{
				DeckBuildingTutorial.OnCollectionPanelClicked();
			}
			this.CollectionView.HideList();
			this._isDeckShown = isShown;
			this.RefreshDisplayedCards(false);
		}

		/// <summary>
		/// Like the other change requests, this does nothing outside edit mode or while another
		/// change is pending. OnCleared clears the flag afterwards.
		/// </summary>
		private void OnClearDeck()
		{
			if (!this.AllowDeckModifications())
			{
				return;
			}
			this._isModifyingDeck = true;
			base.StartCoroutine(this.DoClearDeck());
		}

		private void OnAutoFill()
		{
			if (!this.AllowDeckModifications())
			{
				return;
			}
			this._isModifyingDeck = true;
			// Auto-fill always draws from owned cards, even when the view shows all cards.
			// OnAutoFilled clears the flag.
			base.StartCoroutine(DeckManager.Instance.DoAutoFill(this.DeckCards, this.AllCardsInCollection(), this._planeswalker));
		}

		private void OnEditSelectedDeck()
		{
			// The lists are rebuilt before the edit transition so that the edit view opens on
			// current data.
			this.RefreshDisplayedCards(false);
			base.StartCoroutine(this.DoAnimateEditDeck());
		}

		/// <summary>
		/// The cancel is tracked with the planeswalker's name and level before the permission
		/// check, so it is recorded even when the CancelDeck event is not raised.
		/// </summary>
		public void TriggerCancelDeck()
		{
			String planeswalkerName = _planeswalker.Name;
			Int32 planeswalkerLevel = _planeswalker.Level;
			MixpanelManager.Instance.TrackDeckEdit(MixpanelManager.DeckEditAction.Canceled, planeswalkerName, planeswalkerLevel);
			if (!this.AllowDeckModifications())
			{
				return;
			}
			this.EventDispatcher.TriggerEvent(DeckEvents.CancelDeck);
		}

		private void OnCancelDeckEdit()
		{
			// Filters are cleared and the planeswalker's cards are refreshed before the rebuild,
			// because FilterDeck derives DeckCards from the planeswalker's card ids.
			this.FilterController.OnClearFilters(true);
			if (this._isInDeckEdit)
			{
				base.StartCoroutine(this.DoAnimateShowPlaneswalker());
			}
			this._planeswalker.RefreshCards();
			this.RefreshDisplayedCards(true);
		}

		private void OnContinueDeckEdit()
		{
			base.StartCoroutine(this.DoAnimateContinueEdit());
		}

		private void OnDeckInvalid()
		{
			// Releases the view's button-click latch so the user can press again after a rejected
			// deck.
			this.DeckBuildingView.IsButtonClicked = false;
		}

		/// <summary>
		/// The save coroutine runs on CoroutineHelper's object rather than this component, so it is
		/// not tied to this behaviour's lifetime. OnDeckSaved clears the flag.
		/// </summary>
		private void OnSaveDeckEdit()
		{
			if (!this.AllowDeckModifications())
			{
				return;
			}
			this._isModifyingDeck = true;
			CoroutineHelper.Instance.StartCoroutine(DeckManager.Instance.DoSaveDeck(this.DeckCards, this._planeswalker));
		}

		/// <summary>
		/// Used after a card replacement. It returns only when normal modification is refused and
		/// either forceSave is false or a change is still pending. For example, outside edit mode
		/// with nothing pending and forceSave true, the save still starts.
		/// </summary>
		private void OnSaveDeckEdit(bool forceSave)
		{
			if (!this.AllowDeckModifications() && (!forceSave || this._isModifyingDeck))
			{
				return;
			}
			this._isModifyingDeck = true;
			CoroutineHelper.Instance.StartCoroutine(DeckManager.Instance.DoSaveDeck(this.DeckCards, this._planeswalker));
		}

		/// <summary>
		/// On success, the filters reset, edit mode is left if active, and the menu tutorial is
		/// told its step is done. On failure, DeckInvalid is raised through the dispatcher. The
		/// pending flag is cleared in both cases.
		/// </summary>
		private void OnDeckSaved(bool success)
		{
			if (success)
			{
				this.FilterController.OnClearFilters(true);
				if (this._isInDeckEdit)
				{
					base.StartCoroutine(this.DoAnimateShowPlaneswalker());
				}
				if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
				{
					QuickImprovementTutorial.OnQuickImprovementDone();
				}
			}
			else
			{
				this.EventDispatcher.TriggerEvent(DeckEvents.DeckInvalid);
			}
			this._isModifyingDeck = false;
		}

		private void AddCard(CollectionCard card)
		{
			if (!this.AllowDeckModifications())
			{
				return;
			}
			this._isModifyingDeck = true;
			// The new card is added to DeckCards for the current planeswalker; OnCardAdded later
			// clears the flag and refreshes.
			base.StartCoroutine(DeckManager.Instance.DoAddCardToDeck(this.DeckCards, this._planeswalker, card, true, true, true));
		}

		/// <summary>
		/// OnCardAdded, OnCardRemoved, OnAutoFilled and OnCleared all end a pending change. They
		/// notify the notification view only in edit mode and redraw both lists and the deck.
		/// </summary>
		private void OnCardAdded(CollectionCard card)
		{
			this._isModifyingDeck = false;
			if (this._isInDeckEdit)
			{
				this.NotificationView.OnCardAdded();
			}
			this.RefreshDisplayedCards(true);
		}

		private void RemoveCard(CollectionCard card)
		{
			// Cards not in the current deck are ignored before the permission check, so no flag is
			// set for them.
			if (!this.IsCardPartOfDeck(card))
			{
				return;
			}
			if (!this.AllowDeckModifications())
			{
				return;
			}
			this._isModifyingDeck = true;
			base.StartCoroutine(DeckManager.Instance.DoRemoveCardFromDeck(this._planeswalker, card, true));
		}

		private void OnCardRemoved(CollectionCard card)
		{
			this._isModifyingDeck = false;
			if (this._isInDeckEdit)
			{
				this.NotificationView.OnCardRemoved();
			}
			this.RefreshDisplayedCards(true);
		}

		private void OnAutoFilled()
		{
			this._isModifyingDeck = false;
			if (this._isInDeckEdit)
			{
				this.NotificationView.OnAutoFilled();
			}
			this.RefreshDisplayedCards(true);
		}

		private void OnCleared()
		{
			this._isModifyingDeck = false;
			if (this._isInDeckEdit)
			{
				this.NotificationView.OnDeckCleared();
			}
			this.RefreshDisplayedCards(true);
		}

		/// <summary>
		/// Runs the remove-then-add sequence as a coroutine so each DeckManager step finishes
		/// before the next begins.
		/// </summary>
		private void OnValidateReplaceCard(CollectionCard cardToReplace, CollectionCard newCard, bool saveImmediate)
		{
			base.StartCoroutine(this.DoValidateReplaceCard(cardToReplace, newCard, saveImmediate));
		}

		private void OnTrainingStart()
		{
			this.PlaneswalkerSelectionView.EnableInputs(false);
		}

		private void OnTrainingEnd()
		{
			// Selecting the same planeswalker again reloads its lists and info panels after
			// training ends.
			this.OnSelectPlaneswalker(this._planeswalker);
			this.PlaneswalkerSelectionView.EnableInputs(true);
		}


		private void OnTransformPlaneswalker()
		{
			this.OnSelectPlaneswalker(this._planeswalker);
		}

		/// <summary>
		/// Stores the planeswalker and writes its id to the profile only if it is owned, so
		/// browsing unowned ones leaves the saved choice alone. It then rebuilds the lists and
		/// fills the info and story views.
		/// </summary>
		private void OnSelectPlaneswalker(Planeswalker arg0)
		{
			this._planeswalker = arg0;
			if (this._planeswalker.Owned)
			{
				this._profile.CurrentPlaneswalkerId = this._planeswalker.Id;
			}
			this.RefreshDisplayedCards(true);
			this.PlaneswalkerInfoView.SetManaModifiers(this._planeswalker.ManaModifier);
			this.PlaneswalkerInfoView.SetAbilities(this._planeswalker, false);
			this.PlaneswalkerStoryView.SetStory(this._planeswalker.Data.BackstoryKey);
		}

		private void OnShowDetails(CollectionCard card)
		{
			// In edit mode the fullscreen view browses the deck or the filtered collection,
			// whichever is listed. Outside edit mode it always browses the deck. The starting
			// index is FindIndex's result, which is -1 when no card matches.
			this.FullscreenView.IsCollection = this._isInDeckEdit;
			this.PlaneswalkerSelectionView.EnableInputs(false);
			this._detailsShown = true;
			if (this._isInDeckEdit)
			{
				if (this._isDeckShown)
				{
					// Deck lookups match the card's Info.StaticId, while the collection lookup
					// matches Data.Id. This suits collection entries created without info by
					// AllCards.
					this.FullscreenView.Show(this.DeckCards, this.DeckCards.FindIndex((CollectionCard c) => c.Data.Id == card.Info.StaticId), this._planeswalker, true);
				}
				else
				{
					this.FullscreenView.Show(this.CollectionCards, this.CollectionCards.FindIndex((CollectionCard c) => c.Data.Id == card.Data.Id), this._planeswalker, false);
				}
				this.CollectionView.DisableFullscreen(true);
			}
			else
			{
				this.FullscreenView.Show(this.DeckCards, this.DeckCards.FindIndex((CollectionCard c) => c.Data.Id == card.Info.StaticId), this._planeswalker, true);
				this.PlaneswalkerDeckList.DisableFullscreen(true);
			}

			// Opening a card clears its new flag in the profile's collection.
			if (ApplicationContextProxy.UserProfile.Collection.IsCardNew(card.Data.Id))
			{
				ApplicationContextProxy.UserProfile.Collection.SetCardNew(card.Data.Id, false);
			}
		}

		/// <summary>
		/// When the user pages through the fullscreen view, a card that was still new is marked as
		/// not new, and every matching item in the current inventory list is shown as seen.
		/// </summary>
		private void OnFullscreenCardChanged()
		{
			CollectionCard collectionCard = this.FullscreenView.GetCardAtCurrentIndex();
			if (ApplicationContextProxy.UserProfile.Collection.IsCardNew(collectionCard.Data.Id))
			{
				ApplicationContextProxy.UserProfile.Collection.SetCardNew(collectionCard.Data.Id, false);
				using (IEnumerator<UISelectionListItem> enumerator = this.CollectionView.CurrentInventoryListView.SelectionList.GetItems().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						UISelectionListItem current = enumerator.Current;
						if ((current.data as CollectionCard).Data.Id == collectionCard.Data.Id)
						{
							current.gameObject.GetComponent<UGUIBaseDeckCardView>().CardView.SetSeen();
						}
					}
				}
			}
		}

		private void OnHideDetails()
		{
			this.PlaneswalkerSelectionView.EnableInputs(true);
			this._detailsShown = false;
			if (this._isInDeckEdit)
			{
				this.CollectionView.DisableFullscreen(false);
			}
			else
			{
				this.PlaneswalkerDeckList.DisableFullscreen(false);
			}
		}

		/// <summary>
		/// Moves the selected tab by direction and ignores moves that leave the range or land on a
		/// tab that cannot be used. For example, with tab 0 selected and direction -1, the target
		/// is -1, which is rejected; from tab 0 with direction 1, tab 1 is skipped while the
		/// tutorial keeps it inactive.
		/// </summary>
		private void OnChangeTab(int direction)
		{
			int num = this.TabView.GetSelectedTab() + direction;
			if (num < 0 || num >= this.TabView.GetTabCount() || !this.TabView.IsTabInteractable(num))
			{
				return;
			}
			this.TabView.SetSelectedTab(num);
			this.OnRefreshTab();
		}

		/// <summary>
		/// The edit button appears only on tab 0 and only for an owned planeswalker; in every other
		/// case it is hidden.
		/// </summary>
		public void OnRefreshTab()
		{
			if (this._planeswalker.Owned && this.TabView.GetSelectedTab() == 0)
			{
				this.DeckBuildingView.ShowEdit(true);
				return;
			}
			this.DeckBuildingView.HideEdit();
		}

		private void OnQuickImprovement()
		{
			if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
			{
				QuickImprovementTutorial.OnQuickImprovementClicked();
			}
			// An open fullscreen view is closed so that the quick improvement can take over.
			if (this._detailsShown)
			{
				this.FullscreenView.Hide();
			}
		}

		private void OnQuitImprovementClosed()
		{
			this.DeckBuildingView.IsButtonClicked = false;
		}

		/// <summary>
		/// Switching the source changes both lists' contents, so the deck side is redrawn as well.
		/// </summary>
		private void OnShowAllCards(bool isShown)
		{
			this.CollectionView.HideList();
			this._areAllCardsShown = isShown;
			this.RefreshDisplayedCards(true);
		}

		private void OnFilterValuesChanged()
		{
			this.CollectionView.HideList();
			this.RefreshDisplayedCards(true);
		}

		/// <summary>
		/// Yields one frame if the card database isn't initialized yet.
		/// </summary>
		private IEnumerator LoadCards()
		{
			if (!this.CardDatabase.Initialized)
			{
				yield return null;
			}
		}

		/// <summary>
		/// Removes the old card, rebuilds DeckCards so the add sees the shortened deck, then adds
		/// the new card. With saveImmediate it saves through the forceSave overload, which works
		/// even outside edit mode.
		/// </summary>
		private IEnumerator DoValidateReplaceCard(CollectionCard cardToReplace, CollectionCard newCard, bool saveImmediate)
		{
			yield return base.StartCoroutine(DeckManager.Instance.DoRemoveCardFromDeck(this._planeswalker, cardToReplace, false));
			this.RefreshDisplayedCards(true);
			yield return base.StartCoroutine(DeckManager.Instance.DoAddCardToDeck(this.DeckCards, this._planeswalker, newCard, false, false, true));
			if (saveImmediate)
			{
				this.OnSaveDeckEdit(true);
			}
		}

		private IEnumerator DoClearDeck()
		{
			yield return base.StartCoroutine(DeckManager.Instance.DoClearDeck(this.DeckCards, this._planeswalker));
		}

		/// <summary>
		/// A change is allowed only in edit mode with no other change pending.
		/// </summary>
		public bool AllowDeckModifications()
		{
			return !this._isModifyingDeck && this._isInDeckEdit;
		}

		/// <summary>
		/// Adds a wrapped card for each collection entry whose StaticId isn't cached yet; a later
		/// entry with a StaticId already present is skipped. Each lookup scans the cache, so the
		/// cost grows with the square of the collection size.
		/// </summary>
		public List<CollectionCard> AllCardsInCollection()
		{
			List<CardInfo> cards = this._collection.GetCards();
			for (int i = 0; i < cards.Count; i++)
			{
				CardInfo info = cards[i];
				Entity card = this.CardDatabase.GetCard(info.StaticId);
				if (this._collectionCards.Find((CollectionCard c) => c.Info.StaticId == info.StaticId) == null)
				{
					this._collectionCards.Add(new CollectionCard(card, info));
				}
			}
			return this._collectionCards;
		}

		/// <summary>
		/// Builds a new list of database cards the player lacks, wrapped without collection info,
		/// leaving out Unknown and Tokens series and Unused cards. The owned cards are appended at
		/// the end, so they follow the unowned ones.
		/// </summary>
		private List<CollectionCard> AllCards()
		{
			List<CollectionCard> list = new List<CollectionCard>();
			IEnumerable<Entity> cards = this.CardDatabase.GetCards();
			foreach (Entity current in cards)
			{
				CardData component = current.GetComponent<CardData>();
				if (!this._collection.HasCardWithStaticId(current.Id) && component.Series != SeriesType.Unknown && component.Series != SeriesType.Tokens && component.InternalStatus != CardInternalStatus.Unused)
				{
					list.Add(new CollectionCard(current));
				}
			}
			list.AddRange(this.AllCardsInCollection());
			return list;
		}

		public DeckManager.CardValidity GetCardValidity(CollectionCard card)
		{
			return DeckManager.Instance.GetCardValidity(card, this.DeckCards, this._planeswalker);
		}

		public bool IsCardPartOfDeck(CollectionCard card)
		{
			return DeckManager.Instance.IsCardPartOfDeck(card, this.DeckCards);
		}

		/// <summary>
		/// Returns true for Valid and for the four full states (creatures, spells, supports, deck);
		/// any other validity returns false.
		/// </summary>
		public bool CanCardBeAdded(DeckManager.CardValidity validity)
		{
			return validity == DeckManager.CardValidity.CreaturesFull || validity == DeckManager.CardValidity.DeckFull || validity == DeckManager.CardValidity.SupportsFull || validity == DeckManager.CardValidity.SpellsFull || validity == DeckManager.CardValidity.Valid;
		}

		public List<CollectionCard> GetPropositionCandidates(bool isLimited)
		{
			return DeckManager.Instance.GetPropositionCandidates(this.DeckCards, this.CollectionCards, this._planeswalker, isLimited);
		}

		/// <summary>
		/// Walks the planeswalker's card ids in order and keeps the owned collection card whose
		/// Info.Id matches. Ids with no owned match are dropped, and a repeated id adds the same
		/// card again.
		/// </summary>
		private List<CollectionCard> FilterDeck(Planeswalker planeswalker)
		{
			List<CollectionCard> list = new List<CollectionCard>();
			List<CollectionCard> deckCards = this.AllCardsInCollection();
			for (int i = 0; i < planeswalker.Cards.Count; i++)
			{
				CollectionCard collectionCard = deckCards.Find((CollectionCard c) => c.Owned && c.Info.Id == planeswalker.Cards[i]);
				if (collectionCard != null)
				{
					list.Add(collectionCard);
				}
			}
			return list;
		}

		private List<CollectionCard> FilterCollection(List<CollectionCard> all, CollectionCardFilter filter)
		{
			List<CollectionCard> list = new List<CollectionCard>();
			list.AddRange(all);
			FilterUtilities.ApplyFilterOnCollectionCards(list, filter);
			return list;
		}

		/// <summary>
		/// Leaves edit mode at once, so deck changes stop before the animation runs. Inputs stay
		/// locked until the edit view is hidden and the main menu is back.
		/// </summary>
		private IEnumerator DoAnimateShowPlaneswalker()
		{
			this._isInDeckEdit = false;
			this.CollectionView.CardToggle.isOn = false;
			this.PlaneswalkerSelectionView.EnableInputs(false);
			this.CollectionView.DisableFullscreen(true);
			this.DeckBuildingView.SetEditButtonInteratable(false);
			if (this._detailsShown)
			{
				this.FullscreenView.Hide();
			}
			// Waits out any running transition, then one fixed update, before claiming the
			// animation flag.
			while (this._isAnimating)
			{
				yield return null;
			}
			yield return new WaitForFixedUpdate();
			this._isAnimating = true;
			this.PlaneswalkerSelectionView.Show();
			this.DeckBuildingView.HideEdit();
			yield return base.StartCoroutine(this.EditView.Hide());
			this._menuContext.SetMainMenuVisible(true);
			this.PlaneswalkerDeckList.DisableFullscreen(false);
			this.PlaneswalkerSelectionView.EnableInputs(true);
			this.DeckBuildingView.SetEditButtonInteratable(true);
			this.OnRefreshTab();
			this._isAnimating = false;
		}

		/// <summary>
		/// Enters edit mode. _isInDeckEdit becomes true only after EditView.Show completes, so
		/// changes are refused during the animation. The deck-building tutorial starts here if it
		/// hasn't been completed.
		/// </summary>
		private IEnumerator DoAnimateEditDeck()
		{
			this._isTransitioningToEditDeck = true;
			this.DeckBuildingView.SetEditButtonInteratable(false);
			this.PlaneswalkerSelectionView.EnableInputs(false);
			this._menuContext.SetMainMenuVisible(false);
			if (this._detailsShown)
			{
				this.FullscreenView.Hide();
			}
			while (this._isAnimating)
			{
				yield return null;
			}
			yield return new WaitForFixedUpdate();
			this._isAnimating = true;
			this.DeckBuildingView.ShowSave();
			this.PlaneswalkerDeckList.DisableFullscreen(true);
			yield return base.StartCoroutine(this.EditView.Show());
			this._isInDeckEdit = true;
			_isTransitioningToEditDeck = false;

			if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedDeckBuildingFTUE)
			{
			    this.DeckBuildingTutorial.DeckBuildingTutorialStart();
			}

			this.PlaneswalkerSelectionView.Hide();
			this._isAnimating = false;
		}

		/// <summary>
		/// Re-shows the edit view after the continue-edit choice, releasing the button latch first;
		/// the edit flags are left as they are.
		/// </summary>
		private IEnumerator DoAnimateContinueEdit()
		{
			this.DeckBuildingView.IsButtonClicked = false;
			while (this._isAnimating)
			{
				yield return null;
			}
			yield return new WaitForFixedUpdate();
			this._isAnimating = true;
			yield return base.StartCoroutine(this.EditView.Show());
			this._isAnimating = false;
		}
	}
}
