/*
 * Holds scene references for the quick battle panel and exposes each one through a read-only
 * property, without any behaviour of its own. Other code reads these properties to fill in text,
 * toggle the no-event, ongoing and expired panels, and wire up the buttons. The timer runs no
 * countdown until its StartTimer is called with an event.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuickBattleView : MonoBehaviour
{
  [SerializeField]
  private GameObject _noQuickBattle;

  [SerializeField]
  private Text _title;

  [SerializeField]
  private RawImage _background;

  [SerializeField]
  private Button _planeswalkerButton;

  /// <summary>
  /// There are three separate play buttons, and each has its own property. This class never chooses
  /// which one is shown.
  /// </summary>
  [SerializeField]
  private Button _playButton;

  [SerializeField]
  private Button _playButtonMedium;

  [SerializeField]
  private Button _playButtonLow;

  [SerializeField]
  private Button _healButton;

  [SerializeField]
  private Image _planeswalkerImage;

  [SerializeField]
  private GameObject _planeswalkerColorContainer;

  /// <summary>
  /// The prefab and its container are exposed as a pair. This class never instantiates the prefab
  /// itself.
  /// </summary>
  [SerializeField]
  private GameObject _planeswalkerColorPrefab;

  [SerializeField]
  private Text _healthText;

  [SerializeField]
  private TextMeshProUGUI _levelText;

  [SerializeField]
  private Text _potionCountText;

  [SerializeField]
  private TextMeshProUGUI _rank;

  /// <summary>
  /// Rank uses a TextMeshPro component and FinishedRank uses a legacy Text. Callers decide which
  /// one is visible.
  /// </summary>
  [SerializeField]
  private Text _finishedRank;

  [SerializeField]
  private Button _healButtonSmall;

  [SerializeField]
  private Text _healButtonTextSmall;

  [SerializeField]
  private LeaderboardRewardView _currentReward;

  /// <summary>
  /// This reference is separate from the timer's own expired object, so switching one on does not
  /// switch the other.
  /// </summary>
  [SerializeField]
  private GameObject _eventExpired;

  [SerializeField]
  private GameObject _onGoingEvent;

  /// <summary>
  /// The list is exposed by reference, so any change a caller makes to it changes this view's list.
  /// </summary>
  [SerializeField]
  private List<Text> _playButtonTexts;

  [SerializeField]
  private QuickBattleEventTimer _timer;

  [SerializeField]
  private List<RawImage> _imageToColor;

  public List<RawImage> ImageToColor => _imageToColor;

  public QuickBattleEventTimer Timer => _timer;

  public List<Text> PlayButtonTexts => _playButtonTexts;

  public LeaderboardRewardView CurrentReward => _currentReward;

  public GameObject EventExpired => _eventExpired;

  public GameObject OnGoingEvent => _onGoingEvent;

  public GameObject NoQuickBattle => _noQuickBattle;

  public Text Title => _title;

  public RawImage Background => _background;

  public Text HealButtonTextSmall => _healButtonTextSmall;

  public Button HealButtonSmall => _healButtonSmall;

  public TextMeshProUGUI Rank => _rank;

  public Text FinishedRank => _finishedRank;

  public Text PotionCountText => _potionCountText;

  public Button PlaneswalkerButton => _planeswalkerButton;

  public Button PlayButton => _playButton;

  public Button PlayButtonMedium => _playButtonMedium;

  public Button PlayButtonLow => _playButtonLow;

  public Button HealButton => _healButton;

  public Image PlaneswalkerImage => _planeswalkerImage;

  public GameObject PlaneswalkerColorContainer => _planeswalkerColorContainer;

  public GameObject PlaneswalkerColorPrefab => _planeswalkerColorPrefab;

  public Text HealthText => _healthText;

  public TextMeshProUGUI LevelText => _levelText;
}
