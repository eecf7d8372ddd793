/*
 * Builds the deck-building screen's controllers at runtime and connects them to the views and
 * dispatchers assigned in the inspector. Awake registers this object as the static instance. Start
 * then creates one GameObject per controller, adds the controller component, and injects the
 * shared event dispatcher and the relevant views. Only after every dependency is injected does it
 * mark the deck-building controller as initialized. OnDestroy clears the static instance and tears
 * down the planeswalker selection controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Controller;
using MTGPQ.View;

public class DeckBuildingContext : PresentationStateContext {

	/// <summary>
	/// Parent transform for the planeswalker, deck-building and quick-improvement controller
	/// objects created in Start; also exposed through Root.
	/// </summary>
	[SerializeField]
	[PresentationStateContextField(0)]
	private GameObject _root;
	
	[SerializeField]
	[PresentationStateContextField(1)]
	private DeckBuildingContext _self;
	
	/// <summary>
	/// One dispatcher shared by the planeswalker selection view, the deck-building view and all
	/// four controllers.
	/// </summary>
	[SerializeField]
	private DeckBuildingEventDispatcher _eventDispatcher;

	[SerializeField]
	private UserProfileEventDispatcher _userProfileEventDispatcher;

	[SerializeField]
	private UGUIEditView _editView;

	[SerializeField]
	private UGUICollectionView _collectionView;
	
	[SerializeField]
	private UGUIPlaneswalkerSelectionView _planeswalkerSelectionView;
	
	[SerializeField]
	private UGUIPlaneswalkerInfoView _planeswalkerInfoView;
	
	[SerializeField]
	private UGUIPlaneswalkerStoryView _planeswalkerStoryView;
	
	[SerializeField]
	private UGUITabView _tabView;
	
	[SerializeField]
	private UGUIDeckBuildingView _deckBuildingView;
	
	[SerializeField]
	private UGUIDeckBuildingQuickImprovementView _quickImprovementView;
	
	[SerializeField]
	private UGUIDeckBuildingNotificationView _notificationView;

	[SerializeField]
	private UGUIDeckBuildingFilterView _collectionFilterView;
	
	[SerializeField]
	private UGUIFullscreenCollectionView _fullscreenView;
	
	[SerializeField]
	private List<UGUILoadoutView> _loadoutViews;
	
	[SerializeField]
	private UGUIBaseDeckListView _planeswalkerDeckList;
	
	[SerializeField]
	private RectTransform _fullscreenNode;
	
	[SerializeField]
	private QuickImprovementTutorial _quickImprovementTutorial;

	[SerializeField]
	private DeckBuildingTutorial _deckBuildingTutorial;

	[SerializeField]
	private ProgressionEventDispatcher _progressionEventDispatcher;
	
	
	private PlaneswalkerSelectionController _planeswalkerSelectionController;
	private DeckBuildingController _deckBuildingController;
	private QuickImprovementController _quickImprovementController;
	private DeckBuildingFilterController _filterController;
	
	/// <summary>
	/// Assigned in Awake and reset to null in OnDestroy, so Instance is null before Awake and after
	/// this context is destroyed.
	/// </summary>
	private static DeckBuildingContext _instance;
	public GameObject Root {
		get {
			return _root;
		}
	}

	public static DeckBuildingContext Instance {
		get {
			return _instance;
		}
	}

	public DeckBuildingController DeckBuildingController {
		get {
			return _deckBuildingController;
		}
	}

	private void Start () {
		// The two views receive the dispatcher directly, in addition to the controllers that are
		// created below.
		_planeswalkerSelectionView.EventDispatcher = _eventDispatcher;
		_deckBuildingView.EventDispatcher = _eventDispatcher;

		var planeswalkerSelectionGo = new GameObject("PlaneswalkerController");
		_planeswalkerSelectionController = planeswalkerSelectionGo.AddComponent<PlaneswalkerSelectionController>();
		_planeswalkerSelectionController.PlaneswalkerSelectionView = _planeswalkerSelectionView;
		_planeswalkerSelectionController.EventDispatcher = _eventDispatcher;
		_planeswalkerSelectionController.UserProfileEventDisptacher = _userProfileEventDispatcher;
		// Parenting under the root ties this object's lifetime to the root, since Unity destroys
		// child objects along with their parent.
		planeswalkerSelectionGo.transform.parent = _root.transform;

		// The filter controller has to exist before the deck-building controller is configured,
		// because it is passed to that controller as FilterController. Unlike the other three
		// controllers, this object is not parented under the root.
		var filterGO = new GameObject("FilterController");
		_filterController = filterGO.AddComponent<DeckBuildingFilterController>();
		_filterController.EventDispatcher = _eventDispatcher;
		_filterController.View = _collectionFilterView;
		
		var deckBuildingGo = new GameObject("DeckBuildingController");
		_deckBuildingController = deckBuildingGo.AddComponent<DeckBuildingController>();
		// The card database is looked up from the application's static database locator and is not
		// a serialized field.
		_deckBuildingController.CardDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
		_deckBuildingController.EventDispatcher = _eventDispatcher;
		_deckBuildingController.NotificationView = _notificationView;
		_deckBuildingController.CollectionView = _collectionView;
		_deckBuildingController.PlaneswalkerSelectionView = _planeswalkerSelectionView;
		_deckBuildingController.PlaneswalkerInfoView = _planeswalkerInfoView;
		_deckBuildingController.PlaneswalkerStoryView = _planeswalkerStoryView;
		_deckBuildingController.DeckBuildingView = _deckBuildingView;
		_deckBuildingController.EditView = _editView;
		_deckBuildingController.LoadoutViews = _loadoutViews;
		_deckBuildingController.PlaneswalkerDeckList = _planeswalkerDeckList;
		_deckBuildingController.FullscreenView = _fullscreenView;
		_deckBuildingController.FilterController = _filterController;
		_deckBuildingController.TabView = _tabView;
		_deckBuildingController.ProgressionEventDispatcher = _progressionEventDispatcher;
		deckBuildingGo.transform.parent = _root.transform;
		
		var quickImprovementGo = new GameObject("QuickImprovementController");
		_quickImprovementController = quickImprovementGo.AddComponent<QuickImprovementController>();
		_quickImprovementController.EventDispatcher = _eventDispatcher;
		_quickImprovementController.QuickImprovementView = _quickImprovementView;
		quickImprovementGo.transform.parent = _root.transform;
		
		// The quick-improvement tutorial is connected only when the menu FTUE is still incomplete
		// and the Nissa trials are done. For example, if neither has been completed, this block is
		// skipped and all tabs stay in their default state.
		if(!ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE 
		   && ApplicationContextProxy.UserProfile.Tutorials.CompletedNissaTrials)
		{
			// The tutorial and the controller receive references to each other.
			_deckBuildingController.QuickImprovementTutorial = _quickImprovementTutorial;
			_quickImprovementTutorial.DeckController = _deckBuildingController;
			
			// The tutorial case sets the planeswalker, quick-improvement and edit-deck tabs
			// inactive through the controller's TabView, which was assigned earlier in Start.
			_deckBuildingController.TabView.SetTabInactive((int)DeckBuildingTabs.PLANESWALKER, true);
			_deckBuildingController.TabView.SetTabInactive((int)DeckBuildingTabs.QUICK_IMPROVEMENT, true);
			_deckBuildingController.TabView.SetTabInactive((int)DeckBuildingTabs.EDIT_DECK, true);
		}
		// Unlike the quick-improvement tutorial, the deck-building tutorial is assigned on every
		// path.
		_deckBuildingController.DeckBuildingTutorial = _deckBuildingTutorial;
		// This runs last, so every dependency above is in place before the controller is marked as
		// initialized.
		_deckBuildingController.Initialized = true;
		
	}

	public override void Awake ()
	{
		base.Awake ();

		_instance = this;
	}
	
	public override void OnDestroy(){
		base.OnDestroy();
		_instance = null;

		// The reference stays null if Start never ran, so the destroy call is guarded.
		if(_planeswalkerSelectionController != null)
		{
			_planeswalkerSelectionController.Destroy();
		}
	}
	
	public RectTransform AnimationParent {
		get {
			// Because of the `as` cast, this returns null if the view's transform is not a
			// RectTransform.
			return _fullscreenView.transform as RectTransform;
		}
	}
	
	public UGUIFullscreenCollectionView FullscreenView {
		get {
			return _fullscreenView;
		}
	}
	
	public RectTransform FullscreenNode {
		get {
			return _fullscreenNode;
		}
	}
	
	public void HideEffectHelpPopup () {
		// The popup is hidden by passing false together with null arguments to the shared
		// EffectController call.
		EffectController.ShowEffectHelpPopup(false, null, null);
	}
}
