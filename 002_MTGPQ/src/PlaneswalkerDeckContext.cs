/*
 * Builds the deck building screen. On Start it creates two controller GameObjects, gives each the
 * serialized dispatchers, views and filter controller, and parents them under the game root. A
 * static Instance points at the most recently awakened context and is cleared when it is
 * destroyed. Focus changes turn the main canvas on or off and refresh the planeswalker detail
 * view.
 */
using MTGPQ.Controller;
using MTGPQ.Effects;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using MTGPQ.View;

public class PlaneswalkerDeckContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	public GameObject Root
	{
		get { return _root; }
	}

	[SerializeField]
	[PresentationStateContextField(ContextFields.Self)]
	private PlaneswalkerDeckContext _self;

    [SerializeField]
    private MainMenuEventDispatcher _mainMenuEventDispatcher;

	[SerializeField]
	private GenericStateEventDispatcher _genericStateEventDispatcher;

    [SerializeField]
	private DeckBuildingEventDispatcher _eventDispatcher;

	[SerializeField]
	private DeckEditEventDispatcher _deckEditEventDispatcher;

	[SerializeField]
	private UserProfileEventDispatcher _userProfileEventDispatcher;

	[SerializeField]
	private Canvas _mainCanvas;

    [SerializeField]
	private UGUIPlaneswalkerSelectionView _planeswalkerSelectionView;

	[SerializeField]
	private UGUIDeckBuildingView _deckBuildingView;

	[SerializeField]
	private PlaneswalkerDetailView _planeswalkerDetailView;

	[SerializeField]
	private ProgressionEventDispatcher _progressionEventDispatcher;

	[SerializeField]
	private DeckListView _deckListView;

	[SerializeField]
	public DeckAndPlaneswalkerListView _planeswalkerListView;

	[SerializeField]
	private UGUIDeckListView _uguiDeckListView;

	[SerializeField]
	private PwDeckFilterController _pwDeckFilterController;

	[SerializeField]
	private PlaneswalkerDeckTutorial _tutorial;

	private PlaneswalkerSelectionController _planeswalkerSelectionController;
	private PlaneswalkerDeckController _planeswalkerDeckController;
	private DeckBuildingFilterController _filterController;

	public PlaneswalkerDeckController PlaneswalkerDeckController
	{
		get { return _planeswalkerDeckController; }
	}

	/// <summary>
	/// Set in Awake and cleared in OnDestroy. A second context that awakens while one is registered
	/// logs an error but still replaces the reference.
	/// </summary>
	private static PlaneswalkerDeckContext _instance;
	public static PlaneswalkerDeckContext Instance
	{
		get { return _instance; }
	}

    void Start()
    {
		// The view gets the same DeckBuildingEventDispatcher that both controllers receive below,
		// so all three send and receive on one dispatcher.
		_deckBuildingView.EventDispatcher = _eventDispatcher;
		GameObject planeswalkerControllerGameObject = new GameObject("PlaneswalkerController");
		_planeswalkerSelectionController = planeswalkerControllerGameObject.AddComponent<PlaneswalkerSelectionController>();
		_planeswalkerSelectionController.PlaneswalkerSelectionView = _planeswalkerSelectionView;
		_planeswalkerSelectionController.EventDispatcher = _eventDispatcher;
		_planeswalkerSelectionController.UserProfileEventDisptacher = _userProfileEventDispatcher;
		_planeswalkerSelectionController.FilterController = _pwDeckFilterController;

		// Setup is called only after the view, dispatchers and filter controller above have been
		// assigned.
		_planeswalkerSelectionController.Setup();

		// Parenting under _root puts the new controller object inside the game root's hierarchy,
		// so destroying the root also destroys it.
		planeswalkerControllerGameObject.transform.parent = _root.transform;

		GameObject deckBuildingControllerGameObject = new GameObject("DeckBuildingController");
		_planeswalkerDeckController = deckBuildingControllerGameObject.AddComponent<PlaneswalkerDeckController>();
        _planeswalkerDeckController.MainMenuEventDispatcher = _mainMenuEventDispatcher;
		_planeswalkerDeckController.GenericStateEventDispatcher = _genericStateEventDispatcher;
		_planeswalkerDeckController.EventDispatcher = _eventDispatcher;
		_planeswalkerDeckController.DeckEditEventDispatcher = _deckEditEventDispatcher;
		_planeswalkerDeckController.PlaneswalkerSelectionView = _planeswalkerSelectionView;
		_planeswalkerDeckController.ProgressionEventDispatcher = _progressionEventDispatcher;
		_planeswalkerDeckController.PlaneswalkerDetailView = _planeswalkerDetailView;
		_planeswalkerDeckController.PlaneswalkerListView = _planeswalkerListView;
		_planeswalkerDeckController.DeckListView = _deckListView;
		_planeswalkerDeckController.DeckDetailedList = _uguiDeckListView;
        _planeswalkerDeckController.FilterController = _pwDeckFilterController;
		_planeswalkerDeckController.Tutorial = _tutorial;

		deckBuildingControllerGameObject.transform.parent = _root.transform;
		
		// Initialized is set last, after every property of the deck controller has been assigned.
		_planeswalkerDeckController.Initialized = true;
		
	}

	public override void Awake()
	{
		base.Awake();
		if (_instance != null)
		{
			Debug.LogError("Multiple instance of deck building context detected");
		}

		_instance = this;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		// Clearing Instance lets the next context register in Awake without logging the duplicate
		// error.
		_instance = null;

		// The field is still null if the context is destroyed before Start has created the
		// selection controller.
		if (_planeswalkerSelectionController != null)
		{
			_planeswalkerSelectionController.Destroy();
		}
	}

	public void HideEffectHelpPopup()
	{
		// Hides the effect help popup with a static EffectController call that passes false and
		// null for both other arguments.
		EffectController.ShowEffectHelpPopup(false,null,null);
	}

	public void OnFocusChanged(bool focused)
	{
		// The main canvas is enabled only while the screen has focus.
		_mainCanvas.enabled = focused;

		// Refresh is a delegate. It runs only when a handler is assigned and the detail view is
		// visible, so a hidden detail view is not refreshed.
		if (_planeswalkerDetailView.Refresh != null && _planeswalkerDetailView.Visible)
		{
			_planeswalkerDetailView.Refresh();
		}
	}
}
