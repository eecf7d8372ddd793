using System.Collections;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.View;
using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// The planeswalker decks screen: the planeswalker chosen in the carousel becomes the player's current one (when owned),
	/// its decks are listed and its detail shown; the decks' tab lists the decks the filter keeps
	/// </summary>
	public class PlaneswalkerDeckController : MonoBehaviour
	{
		public MainMenuEventDispatcher MainMenuEventDispatcher { get; set; }
		public GenericStateEventDispatcher GenericStateEventDispatcher { get; set; }
		public DeckBuildingEventDispatcher EventDispatcher { get; set; }
		public DeckEditEventDispatcher DeckEditEventDispatcher { get; set; }
		public ProgressionEventDispatcher ProgressionEventDispatcher { get; set; }
		public UGUIPlaneswalkerSelectionView PlaneswalkerSelectionView { get; set; }
		public PlaneswalkerDetailView PlaneswalkerDetailView { get; set; }
		public DeckAndPlaneswalkerListView PlaneswalkerListView { get; set; }
		public DeckListView DeckListView { get; set; }
		public UGUIDeckListView DeckDetailedList { get; set; }
		public PwDeckFilterController FilterController { get; set; }
		public PlaneswalkerDeckTutorial Tutorial { get; set; }

		public bool Initialized { get; set; }

		public Planeswalker CurrentPlaneswalker { get; private set; }

		private IEnumerator Start()
		{
			while (!Initialized)
			{
				yield return null;
			}
			EventDispatcher.OnSelectPlaneswalkerEvent.AddListener(OnSelectPlaneswalker);
			PlaneswalkerListView.OnShowDecks.AddListener(ShowDecks);
			FilterController.OnFilterChanged.AddListener(ShowDecks);
			// The carousel chose its first planeswalker when set up
			if (PlaneswalkerSelectionView.GetCurrentPlaneswalker() != null)
			{
				OnSelectPlaneswalker(PlaneswalkerSelectionView.GetCurrentPlaneswalker());
			}
		}

		private void OnDestroy()
		{
			EventDispatcher.OnSelectPlaneswalkerEvent.RemoveListener(OnSelectPlaneswalker);
			PlaneswalkerListView.OnShowDecks.RemoveListener(ShowDecks);
			FilterController.OnFilterChanged.RemoveListener(ShowDecks);
		}

		private void OnSelectPlaneswalker(Planeswalker planeswalker)
		{
			CurrentPlaneswalker = planeswalker;
			if (planeswalker.Owned)
			{
				ApplicationContextProxy.UserProfile.CurrentPlaneswalkerId = planeswalker.Id;
			}
			DeckListView.Show(planeswalker);
			PlaneswalkerDetailView.Planeswalker = planeswalker;
		}

		private void ShowDecks()
		{
			DeckDetailedList.ShowDecks(FilterController);
		}
	}
}
