// Plain stand-in of a view: an event's fighting node (its planeswalker's art, mana colors, fights left, timer, lock); no prefab or art here, it holds the widgets its controllers set.
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class FightingNodesView : MonoBehaviour
	{
		[SerializeField]
		private Image _radial;

		[SerializeField]
		private Image _backRadial;

		[SerializeField]
		private RawImage _background;

		[SerializeField]
		private Button _mainButton;

		[SerializeField]
		private GameObject _chargeCounter;

		[SerializeField]
		private CompletionProgressView _completedObjectives;

		[SerializeField]
		private Text _planeswalkerLevel;

		[SerializeField]
		private Text _timer;

		[SerializeField]
		private GameObject _contentNotSelected;

		[SerializeField]
		private Transform _contentArrowView;

		[SerializeField]
		private Transform _lockRoot;

		[SerializeField]
		private Text _textName;

		[SerializeField]
		private Text _nodeFightLeftCount;

		[SerializeField]
		private Transform _colorRoot;

		[SerializeField]
		private GameObject _colorPrefab;

		public FightingNode Node { get; set; }

		public Encounter EncounterInfo { get; set; }

		public Image Radial { get { return _radial; } }

		public Image BackRadial { get { return _backRadial; } }

		public RawImage Background { get { return _background; } }

		public Button MainButton { get { return _mainButton; } }

		public GameObject ChargeCounter { get { return _chargeCounter; } }

		public CompletionProgressView CompletedObjectives { get { return _completedObjectives; } }

		public Text PlaneswalkerLevel { get { return _planeswalkerLevel; } }

		public Text Timer { get { return _timer; } }

		public GameObject ContentNotSelected { get { return _contentNotSelected; } }

		public Transform ContentArrowView { get { return _contentArrowView; } }

		public Transform LockRoot { get { return _lockRoot; } }

		public Text TextName { get { return _textName; } }

		public Text NodeFightLeftCount { get { return _nodeFightLeftCount; } }

		public Transform ColorRoot { get { return _colorRoot; } }

		public GameObject ColorPrefab { get { return _colorPrefab; } }

		public void SetFightLeftCount(int iCount)
		{
			_nodeFightLeftCount.text = iCount.ToString();
		}
	}
}
