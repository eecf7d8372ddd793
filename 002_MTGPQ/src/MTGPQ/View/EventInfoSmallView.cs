// Plain stand-in of a view: the selected event's small header (name, type, timers, health, back, rules and showcase buttons); no prefab or art here, it holds its widgets.
using Lorrorio.Tween;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class EventInfoSmallView : MonoBehaviour
	{
		[SerializeField]
		private Button _backButton;

		[SerializeField]
		private Button _showcaseButton;

		[SerializeField]
		private Button _rulesButton;

		[SerializeField]
		private TweenGroup _moveIn;

		[SerializeField]
		private TweenGroup _moveOut;

		[SerializeField]
		private TMP_Text _timer;

		[SerializeField]
		private TMP_Text _secondaryTimer;

		[SerializeField]
		private Slider _healthSlider;

		[SerializeField]
		private Text _sliderLabel;

		[SerializeField]
		private GameObject _healthBased;

		[SerializeField]
		private GameObject _timeBased;

		[SerializeField]
		private Text _eventName;

		[SerializeField]
		private Image _eventType;

		public Button BackButton { get { return _backButton; } }

		public Button ShowcaseButton { get { return _showcaseButton; } }

		public Button RulesButton { get { return _rulesButton; } }

		public TweenGroup MoveIn { get { return _moveIn; } }

		public TweenGroup MoveOut { get { return _moveOut; } }

		public TMP_Text Timer { get { return _timer; } }

		public TMP_Text SecondaryTimer { get { return _secondaryTimer; } }

		public Slider HealthSlider { get { return _healthSlider; } }

		public Text SliderLabel { get { return _sliderLabel; } }

		public GameObject HealthBased { get { return _healthBased; } }

		public GameObject TimeBased { get { return _timeBased; } }

		public Text EventName { get { return _eventName; } }

		public Image EventType { get { return _eventType; } }
	}
}
