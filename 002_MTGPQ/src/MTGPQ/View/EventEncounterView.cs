// Plain stand-in of a view: an event encounter's panel (the player and the opponent, the deck, the play, heal and switch buttons, the objectives); no prefab or art here, it holds its widgets.
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class EventEncounterView : MonoBehaviour
	{
		[SerializeField]
		private Button _playButtonFull;

		[SerializeField]
		private Button _playButtonMid;

		[SerializeField]
		private Button _playButtonLow;

		[SerializeField]
		private Button _playButtonNoHealth;

		[SerializeField]
		private Button _playButtonSwitchDeck;

		[SerializeField]
		private Button _healButton;

		[SerializeField]
		private EventEncounterPlayerView _playerView;

		[SerializeField]
		private EventEncounterPlayerView _opponentView;

		[SerializeField]
		private Image _eventDeckIcon;

		[SerializeField]
		private GameObject _eventDeckView;

		[SerializeField]
		private GameObject _planeswalkerSwitchButton;

		[SerializeField]
		private GameObject _invalidEventDeck;

		[SerializeField]
		private Text[] _potionCounts;

		[SerializeField]
		private UGUIEncounterObjectiveListView _objectiveView;

		public Button PlayButtonFull { get { return _playButtonFull; } }

		public Button PlayButtonMid { get { return _playButtonMid; } }

		public Button PlayButtonLow { get { return _playButtonLow; } }

		public Button PlayButtonNoHealth { get { return _playButtonNoHealth; } }

		public Button PlayButtonSwitchDeck { get { return _playButtonSwitchDeck; } }

		public Button HealButton { get { return _healButton; } }

		public EventEncounterPlayerView PlayerView { get { return _playerView; } }

		public EventEncounterPlayerView OpponentView { get { return _opponentView; } }

		public Image EventDeckIcon { get { return _eventDeckIcon; } }

		public GameObject EventDeckView { get { return _eventDeckView; } }

		public GameObject PlaneswalkerSwitchButton { get { return _planeswalkerSwitchButton; } }

		public GameObject InvalidEventDeck { get { return _invalidEventDeck; } }

		public Text[] PotionCounts { get { return _potionCounts; } }

		public UGUIEncounterObjectiveListView ObjectiveView { get { return _objectiveView; } }
	}
}
