/*
 * Switches a deck-building panel between a planeswalker list and a deck list. The tab of the list
 * on show is locked. Each switch raises OnShowPlaneswalkers or OnShowDecks. While enabled, the
 * component listens to those events itself, so the favorite decks list is visible only with decks.
 * Start picks the opening list from the main-menu dispatcher's parameter.
 */
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DeckAndPlaneswalkerListView : MonoBehaviour
{
	[SerializeField]
	private MTGPQ.Events.MainMenuEventDispatcher m_pMainMenuEventDispatcher = null;

	[SerializeField]
	private Lorrorio.Tween.TweenGroup _show;

	[SerializeField]
	private Lorrorio.Tween.TweenGroup _hide;

	[SerializeField]
	private ScrollRect _planeswalkers;

	[SerializeField]
	private ScrollRect _decks;

	[SerializeField]
	private Toggle _planeswalkersTab;

	[SerializeField]
	private Toggle _decksTab;

	[SerializeField]
	private TMPro.TextMeshProUGUI _filterText;

	[SerializeField]
	private GameObject _noMatch;
	
	[Header("Favorite Decks View")]
	[SerializeField]
	private GameObject m_pFavoriteDecksList = null;

	public readonly UnityEvent OnShowPlaneswalkers = new UnityEvent();
	public readonly UnityEvent OnShowDecks = new UnityEvent();

	public ScrollRect PlaneswalkerScroll { get { return _planeswalkers; } }
	public ScrollRect DeckScroll { get { return _decks; } }

	public TMPro.TextMeshProUGUI FilterText { get { return _filterText; } }

	public GameObject NoMatch { get { return _noMatch; } }

	protected void Start()
	{
		_show.UpdateTime(1.0f);

		// Both tabs start locked, and the Show call below unlocks the tab of the hidden list.
		_planeswalkersTab.interactable = false;
		_decksTab.interactable = false;

		// A missing or differently typed parameter falls back to a new
		// DeckBuildingStateParameters, so the flags below are never read from null.
		DeckBuildingStateParameters parameter = m_pMainMenuEventDispatcher.Parameter as DeckBuildingStateParameters ?? new DeckBuildingStateParameters();
		// Either flag opens on decks: for example, OpenAtDecks true with HidePlaneswalkerTab false
		// still calls ShowDecks.
		bool hideTabs = parameter.HidePlaneswalkerTab || parameter.OpenAtDecks;
		if (!hideTabs)
		{
			ShowPlaneswalkers();
		}
		else
		{
			ShowDecks();
		}
	}

	public void Show()
	{
		_show.PlayGroup();
		// Unlike Start, Show ignores the dispatcher parameter and always opens on planeswalkers.
		ShowPlaneswalkers();
	}

	public void Hide()
	{
		_hide.PlayGroup();
	}

	public void ShowPlaneswalkers()
	{
		_planeswalkersTab.interactable = false;
		_decksTab.interactable = true;
		_planeswalkers.gameObject.SetActive(true);
		_decks.gameObject.SetActive(false);

		OnShowPlaneswalkers.Invoke();
	}

	public void ShowDecks()
	{
		_planeswalkersTab.interactable = true;
		_decksTab.interactable = false;
		_planeswalkers.gameObject.SetActive(false);
		_decks.gameObject.SetActive(true);

		OnShowDecks.Invoke();
	}

	/// <summary>
	/// OnEnable runs before Start, so these listeners are already in place when Start opens a list.
	/// Removing them in OnDisable keeps a re-enable from registering them twice.
	/// </summary>
	protected virtual void OnEnable()
	{
		OnShowDecks.AddListener(ShowFavoriteDecks);
		OnShowPlaneswalkers.AddListener(HideFavoriteDecks);
		//Set inactive if we ever enable this view.
		HideFavoriteDecks();
	}

	protected virtual void OnDisable()
	{
		OnShowDecks.RemoveListener(ShowFavoriteDecks);
		OnShowPlaneswalkers.RemoveListener(HideFavoriteDecks);
	}
	
	private void ShowFavoriteDecks()
	{
		m_pFavoriteDecksList.SetActive(true);
	}
	
	private void HideFavoriteDecks()
	{
		m_pFavoriteDecksList.SetActive(false);
	}
}
