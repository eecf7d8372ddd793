// Plain stand-in of a view: the event's progression bar (score, next reward and its icons); no prefab or art here, it holds its widgets and whether the progression is complete.
using UnityEngine;
using UnityEngine.UI;

namespace MTGPQ.View
{
	public class EventProgressionBottomView : MonoBehaviour
	{
		[SerializeField]
		private CanvasGroup _canvasGroup;

		[SerializeField]
		private LayoutElement _layout;

		[SerializeField]
		private float _expendedSize;

		[SerializeField]
		private Animator _progressionAnim;

		[SerializeField]
		private RawImage _nextRewardIcon;

		[SerializeField]
		private RawImage _nextRewardIconRaw;

		[SerializeField]
		private RawImage _nextRewardBoosterIcon;

		[SerializeField]
		private Text _nextRewardText;

		[SerializeField]
		private Button _showRewardButton;

		[SerializeField]
		private Text _scoreGain;

		[SerializeField]
		private Text _totalPoint;

		[SerializeField]
		private Text _nextScore;

		[SerializeField]
		private Slider _sliderToNextReward;

		public bool Complete { get; private set; }

		public CanvasGroup CanvasGroup { get { return _canvasGroup; } }

		public LayoutElement Layout { get { return _layout; } }

		public float ExpendedSize { get { return _expendedSize; } }

		public Animator ProgressionAnim { get { return _progressionAnim; } }

		public RawImage NextRewardIcon { get { return _nextRewardIcon; } }

		public RawImage NextRewardIconRaw { get { return _nextRewardIconRaw; } }

		public RawImage NextRewardBoosterIcon { get { return _nextRewardBoosterIcon; } }

		public Text NextRewardText { get { return _nextRewardText; } }

		public Button ShowRewardButton { get { return _showRewardButton; } }

		public Text ScoreGain { get { return _scoreGain; } }

		public Text TotalPoint { get { return _totalPoint; } }

		public Text NextScore { get { return _nextScore; } }

		public Slider SliderToNextReward { get { return _sliderToNextReward; } }

		public void SetComplete(bool bComplete)
		{
			Complete = bComplete;
		}
	}
}
