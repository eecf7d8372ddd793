// Plain stand-in of a view: an event of the events' list (title, type, timer, join cost, the join, rewards, rules and showcase buttons); no prefab or art here, it holds its widgets and the event it shows.
using MTGPQ.Model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventListElementView : MonoBehaviour
{
	[SerializeField]
	private Text _title;

	[SerializeField]
	private Text _shortDescription;

	[SerializeField]
	private Image _typeIcon;

	[SerializeField]
	private RawImage _background;

	[SerializeField]
	private TMP_Text _timer;

	[SerializeField]
	private Text _totalPlayer;

	[SerializeField]
	private GameObject _legacyContent;

	[SerializeField]
	private GameObject _bonusRewardContent;

	[SerializeField]
	private Button _generalButton;

	[SerializeField]
	private Button _rulesButton;

	[SerializeField]
	private Button _showcaseButton;

	[SerializeField]
	private Button _notAccessibleButton;

	[SerializeField]
	private Button _joinButton;

	[SerializeField]
	private Button _joinCostButton;

	[SerializeField]
	private Text _joinCostAmount;

	[SerializeField]
	private Image _joinCostCurrency;

	[SerializeField]
	private Button _joinedButton;

	[SerializeField]
	private Button _inProgressButton;

	[SerializeField]
	private Button _rewardsButton;

	[SerializeField]
	private Button _pointsButton;

	[SerializeField]
	private Text _pointsButtonText;

	[SerializeField]
	private Button _rankButton;

	[SerializeField]
	private Text _rankButtonText;

	public GameEvent GameEvent { get; set; }

	public Text Title { get { return _title; } }

	public Text ShortDescription { get { return _shortDescription; } }

	public Image TypeIcon { get { return _typeIcon; } }

	public RawImage Background { get { return _background; } }

	public TMP_Text Timer { get { return _timer; } }

	public Text TotalPlayer { get { return _totalPlayer; } }

	public GameObject LegacyContent { get { return _legacyContent; } }

	public GameObject BonusRewardContent { get { return _bonusRewardContent; } }

	public Button GeneralButton { get { return _generalButton; } }

	public Button RulesButton { get { return _rulesButton; } }

	public Button ShowcaseButton { get { return _showcaseButton; } }

	public Button NotAccessibleButton { get { return _notAccessibleButton; } }

	public Button JoinButton { get { return _joinButton; } }

	public Button JoinCostButton { get { return _joinCostButton; } }

	public Text JoinCostAmount { get { return _joinCostAmount; } }

	public Image JoinCostCurrency { get { return _joinCostCurrency; } }

	public Button JoinedButton { get { return _joinedButton; } }

	public Button InProgressButton { get { return _inProgressButton; } }

	public Button RewardsButton { get { return _rewardsButton; } }

	public Button PointsButton { get { return _pointsButton; } }

	public Text PointsButtonText { get { return _pointsButtonText; } }

	public Button RankButton { get { return _rankButton; } }

	public Text RankButtonText { get { return _rankButtonText; } }
}
