/*
 * Builds and maintains the menu's list of game events. RefreshView destroys the previous rows and
 * keeps only events that pass the period filter, are not quick battles, are joinable and match the
 * user's segment tags. It creates one row per kept event, and InitView sets that row's buttons
 * from whether the user has joined, can access or can join the event, and whether it is ongoing.
 * Update calls RefreshTimer every frame to write countdown or health text and to trigger a Reload
 * event when an event finishes or a joined event has started. Button clicks go out through the two
 * dispatchers or through the controllers assigned to the public properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Lorrorio.Core;
using Lorrorio.Localization;
using MTGPQ.Service;

namespace MTGPQ.Controller
{
  public class EventListController : MonoBehaviour
  {
    [SerializeField]
    private Transform _contentRoot;

    [SerializeField]
    private GameObject _popupRoot;

    [SerializeField]
    private TierPopupView _tierPopup;

    [SerializeField]
    private EventPeriodBarView _periodTabView;

    [SerializeField]
    private GameObject _eventListRoot;

    [SerializeField]
    private GameObject _noEventRoot;

    [SerializeField]
    private GameEventEventDispatcher _gameEventEventDispatcher;

    [SerializeField]
    private MainMenuEventDispatcher _mainMenuEventDispatcher;

    /// <summary>
    /// Read by IsInPeriodFilter. Only the Show*Filter methods change it, and each of them rebuilds
    /// the list right away.
    /// </summary>
    private PeriodFilter _currentPeriodFilter = PeriodFilter.Week;

	/// <summary>
	/// Rows created by the last RefreshView. It is null until the first rebuild, and RefreshTimer
	/// does nothing while it is null.
	/// </summary>
	private List<EventListElementView> _views;
	private bool _isBusy;

	/// <summary>
	/// None of these controller properties are assigned in this class, so they must be set before
	/// the showcase button or a row's show-event actions are used.
	/// </summary>
	public EventRewardAnimationController EventRewardController { get; set; }

	public EventEncounterController EventEncounterController { get; set; }

	public EventRewardShowcaseController EventRewardShowcaseController { get; set; }

	/// <summary>
	/// Set by JoinEvent just before GameEventEvent.Join is dispatched, so a listener of that event
	/// can read which event was chosen.
	/// </summary>
	public GameEvent EventToJoin { get; set; }

    /// <summary>
    /// Uses activeSelf, so it reports the popup's own flag even when a parent such as _popupRoot is
    /// inactive.
    /// </summary>
    public bool IsTierPopupActive
    {
      get { return _tierPopup.gameObject.activeSelf; }
    }

    private void Awake()
    {
      _periodTabView.OnClickToday();
    }

	#region MonoBehaviour callback

	private void OnDestroy()
	{
	}

	#endregion

	public void Show(bool show)
	{
		_eventListRoot.SetActive(show);
	}

    /// <summary>
    /// Waits for the rebuild to finish before refreshing timers, so the new rows get their timer
    /// text in this call instead of on the next Update.
    /// </summary>
    public IEnumerator LoadEventList(List<GameEvent> gameEvents)
	{
        yield return StartCoroutine(RefreshView(gameEvents));
        RefreshTimer();
	}

    /// <summary>
    /// Listeners are only added here and never removed. Each button's visibility is set in the same
    /// pass as its listener.
    /// </summary>
    private void InitView(EventListElementView view, GameEvent gameEvent)
    {
        view.GameEvent = gameEvent;
        view.Title.text = Localization.GetString(gameEvent.Name);
        view.ShortDescription.transform.parent.gameObject.SetActive(false);
        view.RulesButton.onClick.AddListener(() => OpenRules(gameEvent));
        view.TypeIcon.sprite = EventUIFactory.Instance.GetEventTypeIcon(gameEvent.EventSubType);
        view.TotalPlayer.text = string.Format(Localization.GetString("Leaderboard_playerCount"), gameEvent.TotalPlayer);
        view.LegacyContent.SetActive(gameEvent.IsLegacy);

        // Example: a joined event is accessible but shows no join button. An unjoined event whose
        // conditions are met and which is joinable shows a join button. An unjoined event whose
        // conditions are not met shows only NotAccessibleButton.
        bool IsJoined = ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent);
        bool accessible = IsJoined || gameEvent.AreConditionMet();
        bool displayJoinButton = !IsJoined && accessible && gameEvent.IsJoinable();
        view.NotAccessibleButton.gameObject.SetActive(!accessible);
        if (!accessible)
        {
            bool inCoalition = ApplicationContextProxy.UserProfile.PlayerGuild != null;
            // A coalition member blocked from a coalition event gets the coalition warning popup.
            // Every other inaccessible case, including users without a coalition, opens the rules
            // popup.
            if (gameEvent.IsCoalizationEvent() && inCoalition && !gameEvent.PlayerCanEnterCoalizationEvent())
            {
                view.NotAccessibleButton.onClick.AddListener(OpenCantEnterCoalizationEvent);
            }
            else
            {
                view.NotAccessibleButton.onClick.AddListener(() => OpenRules(gameEvent));
            }
        }

        // PayToJoin decides which of JoinButton and JoinCostButton shows, so at most one of them
        // is visible.
        view.JoinButton.gameObject.SetActive(displayJoinButton && !gameEvent.PayToJoin);
        if (displayJoinButton)
        {
            view.JoinButton.onClick.AddListener(() => JoinEvent(gameEvent));
        }

        view.JoinCostButton.gameObject.SetActive(displayJoinButton && gameEvent.PayToJoin);
        view.JoinCostAmount.text = gameEvent.Cost.ToString();
        // The cost text is written even when the cost button is hidden. A currency string other
        // than these three leaves the icon as it was.
        switch (gameEvent.CostCurrency)
        {
            case "softCurrency":
                view.JoinCostCurrency.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Soft);
                break;
            case "hardCurrency":
                view.JoinCostCurrency.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Hard);
                break;
            case "eliteCurrency":
                view.JoinCostCurrency.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Elite);
                break;
        }

        if (displayJoinButton)
        {
            view.JoinCostButton.onClick.AddListener(() => JoinEvent(gameEvent));
        }

        view.GeneralButton.onClick.AddListener(() => ShowEvent(gameEvent));
            
        if (IsJoined)
        {
            view.RewardsButton.onClick.AddListener(() =>
                                                   {
                                                       EventRewardsParameters parms = new EventRewardsParameters { GameEvent = gameEvent };
                                                       ApplicationContextProxy.MainMenuEventDispatcher.Parameter = parms;
                                                       ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
                                                   });
        }
        else
        {
          view.RewardsButton.onClick.AddListener(() =>
          {
            // Unjoined PVE_PVP events open the rewards screen with ShowAllTier false, while other
            // unjoined events show all tiers. Joined events leave ShowAllTier unset.
            EventRewardsParameters parms = new EventRewardsParameters() { GameEvent = gameEvent, ShowAllTier = !(gameEvent.EventType == GameEventType.PVE_PVP) };
            ApplicationContextProxy.MainMenuEventDispatcher.Parameter = parms;
            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
          });
        }
        
        // The showcase button appears only when the event has at least one showcase reward, and a
        // click also activates _popupRoot.
        if (gameEvent.RewardShowcase != null && gameEvent.RewardShowcase.Count > 0)
        {
          view.ShowcaseButton.onClick.AddListener(() =>
              {
                _popupRoot.SetActive(true);
                EventRewardShowcaseController.ShowcaseReward(gameEvent);
              });
          view.ShowcaseButton.gameObject.SetActive(true);
        }
        else
        {
          view.ShowcaseButton.gameObject.SetActive(false);
        }
           
        bool rewardButtonVisible = CheckIfRewardButtonVisible(gameEvent);

        // An ongoing event shows In Progress for joined users, plus rank and points buttons when
        // it has those objectives. An event that is not ongoing shows Joined for joined users and
        // hides rank and points.
        if (gameEvent.IsOnGoing())
        {
            view.InProgressButton.gameObject.SetActive(IsJoined);
            if (IsJoined)
            {
                view.InProgressButton.onClick.AddListener(() => ShowEvent(gameEvent));
            }

            view.JoinedButton.gameObject.SetActive(false);
            view.RewardsButton.gameObject.SetActive(rewardButtonVisible);

            view.RankButton.gameObject.SetActive(gameEvent.GetCompetitionObjectives().Count > 0);
            view.PointsButton.gameObject.SetActive(gameEvent.GetProgressionObjectives().Count > 0);
            view.PointsButtonText.text = string.Format(Localization.GetString("Event_Button_Points"), gameEvent.Score);
            view.RankButtonText.text = string.Format(Localization.GetString("Event_Button_Rank"), gameEvent.Rank);
        }
        else
        {
            if (IsJoined)
            {
                view.JoinedButton.onClick.AddListener(() => ShowEvent(gameEvent));
            }

            view.InProgressButton.gameObject.SetActive(false);
            view.JoinedButton.gameObject.SetActive(IsJoined);
            view.RewardsButton.gameObject.SetActive(rewardButtonVisible);

            view.RankButton.gameObject.SetActive(false);
            view.PointsButton.gameObject.SetActive(false);
        }

        // BonusRewardContent is optional on the row, so it is checked for null before use.
        if (view.BonusRewardContent != null)
        {
            view.BonusRewardContent.SetActive(gameEvent.IsBonusReward);
        }
    }

    /// <summary>
    /// Returns true when the event has at least one progression, competition, duel-win or duel-loss
    /// objective. Returns false for a null event.
    /// </summary>
    private bool CheckIfRewardButtonVisible(GameEvent pGameEvent)
    {        
        bool rewardButtonVisible = false;

        if (pGameEvent != null)
        {
            int countProg = pGameEvent.GetProgressionObjectives().Count;
            int countComp = pGameEvent.GetCompetitionObjectives().Count;
            int countDWon = pGameEvent.GetDuelDecksWinObjectives().Count;
            int countDlos = pGameEvent.GetDuelDecksLoseObjectives().Count;

            rewardButtonVisible = countComp > 0 || countProg > 0 || countDlos > 0 || countDWon > 0;
        }

        return rewardButtonVisible;
    }

    /// <summary>
    /// Called from Update every frame and once after LoadEventList. It drives timers for
    /// time-limited events and for joinable events that have not started, and shows the remaining
    /// health percentage for health-ended events.
    /// </summary>
    private void RefreshTimer()
	{
		if (_views != null)
		{
			for (int i = 0; i < _views.Count; ++i)
			{
				EventListElementView view = _views[i];
				if (view.GameEvent.DisplayData.EventEnd == EventEndType.Time || (view.GameEvent.IsJoinable() && !view.GameEvent.IsStarted()))
				{
					TimerUI.SetTimer(view.GameEvent, view.Timer, false);

				    if (view.GameEvent.IsFinished())
				    {
                      _gameEventEventDispatcher.TriggerEvent(GameEventEvent.Reload);
				      break; // break because the list has been reloaded
				    }

                    // A row that still shows the Joined button was built before the event started.
                    // Once the event is ongoing, it needs a reload to switch to the In Progress
                    // layout.
                    if (view.GameEvent.IsOnGoing() && view.JoinedButton.isActiveAndEnabled)
                    {
                        _gameEventEventDispatcher.TriggerEvent(GameEventEvent.Reload);
						// Rows after this one are not refreshed this frame.
						break; // break because the list has been reloaded
                    }
				}
				else if (view.GameEvent.DisplayData.EventEnd == EventEndType.Health)
				{
					view.Timer.text = string.Format(Localization.GetString("Event_HealthRemaining"), view.GameEvent.ScorePercentRemaining);
				}
			}
		}
	}

    /// <summary>
    /// The event must not be finished and must start before a cutoff. Events that have already
    /// started pass. At 15:00 UTC, Today cuts off at the next UTC midnight, nine hours later. Month
    /// cuts off at the first instant of the next calendar month. Week is a rolling 168 hours from
    /// now. Any other filter value keeps DateTime.MaxValue, so only the finished check applies.
    /// </summary>
    private bool IsInPeriodFilter(GameEvent gameEvent)
    {
        DateTime periodToTest = DateTime.MaxValue;
        DateTime dt = NetworkTime.UtcTime();
        switch (_currentPeriodFilter)
        {
            case PeriodFilter.Today:
                periodToTest = dt.Date.AddDays(1);
                break;
            case PeriodFilter.Month:
                periodToTest = new DateTime(dt.Year, dt.Month, 1).AddMonths(1);
                break;
            case PeriodFilter.Week:
                periodToTest = dt.AddDays(7);
                break;
        }
        // StartDate is treated as a Unix timestamp in milliseconds and compared with the UTC
        // network time.
        bool isBeforeEnd = NetworkTime.UnixTimeStampToDateTimeMilliseconds(gameEvent.StartDate) < periodToTest;
        bool isOngoing = !gameEvent.IsFinished();
        return isOngoing && isBeforeEnd;
    }

    /// <summary>
    /// Although it is a coroutine, it never yields before its end, so the whole rebuild runs in the
    /// first step. Unity's Destroy is deferred to the end of the frame, so the old row objects stay
    /// in the hierarchy until then even though the list is cleared at once.
    /// </summary>
    private IEnumerator RefreshView(List<GameEvent> gameEvents)
    {
        if (_views != null)
        {
            foreach (var childrenView in _views)
            {
                Destroy(childrenView.gameObject);
            }
            _views.Clear();
        }
        else
        {
            _views = new List<EventListElementView>();
        }

        foreach (GameEvent gameEvent in gameEvents)
        {
            bool displayGameEvent = false;
            
            // Example: a joinable, non-quick-battle event in the period is still skipped if the
            // user lacks the tags in its VisibleSegments.
            if (IsInPeriodFilter(gameEvent))
            {
                if (!gameEvent.IsQuickBattle())
                {
                    if (gameEvent.IsJoinable())
                    {
                        if (ApplicationContextProxy.UserProfile.HasTag(gameEvent.VisibleSegments))
                            displayGameEvent = true;
                    }
                }
            }

          if (displayGameEvent)
          {
            var gameObj = EventUIFactory.Instance.CreateEventListView();
            // Passing false keeps the row's local position, rotation and scale instead of
            // preserving its world placement under the new parent.
            gameObj.transform.SetParent(_contentRoot, false);
            EventListElementView elementView = gameObj.GetComponent<EventListElementView>();
            InitView(elementView, gameEvent);
            _views.Add(elementView);
            string backgroundName = gameEvent.BackgroundSmall;
            // The small background is requested by name from the background sub-path into the
            // row's Background image.
            ArtManager.RequestRawImageSprite(backgroundName, elementView.Background,
                                             Constants.kBackgroundSubPath + backgroundName);
          }
        }
        // The empty-state object shows when no event passed the filters, including when the input
        // list is empty.
        _noEventRoot.SetActive(_views.Count == 0);
        yield break;
    }

	public void ShowShowcase(GameEvent gameEvent)
  {
    _popupRoot.SetActive(true);
    EventRewardShowcaseController.ShowcaseReward(gameEvent);
	}

	public void OpenRules(GameEvent gameEvent)
	{
		_mainMenuEventDispatcher.Parameter = new GenericPopupParameters() {Layout = "EventRulesPopup", GameEvent = gameEvent};
		_mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);
	}

    public void OpenCantEnterCoalizationEvent()
    {
        _mainMenuEventDispatcher.Parameter = new GenericPopupParameters()
                                              {
                                                  Layout = "InfoSmallPopup",
                                                  Title = string.Empty,
                                                  Desc = Localization.GetString("Join_Coalition_Events_Warning2"),
                                                  Button0 = Localization.GetString("General_OkButton")
                                              };
        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DisplayGenericPopup);     
    }
    
    /// <summary>
    /// Fills the tier popup with the event's tier color, icon and localized name, and stores the
    /// event on the popup. It then activates both the popup and _popupRoot.
    /// </summary>
    public void OpenTier(GameEvent gameEvent)
	{
		TierData tier = gameEvent.GetTier();
		Color tierColor = ApplicationContextProxy.ApplicationContext.TierColor.GetTierColor(tier);

		_tierPopup.TierHeader.color = tierColor;
		ArtManager.RequestRawImageSprite(tier.Icon, _tierPopup.TierIcon, Constants.kIconsSubPath + tier.Icon);
		_tierPopup.TierName.text = Localization.GetString(tier.Name);
		_tierPopup.SelectedEvent = gameEvent;
		_tierPopup.gameObject.SetActive(true);
		_popupRoot.SetActive(true);
	}

	public void ShowEvent(GameEvent gameEvent, bool immediate = false)
	{
		EventEncounterController.ShowEvent(gameEvent, immediate, null);
	}

	/// <summary>
	/// For pay-to-join events the balance in the chosen currency must cover the cost. A short
	/// hard-currency balance opens the hard-currency store and records OutOfCoins as the
	/// store-opening method. Short soft or elite balances raise OutOfCurrency. No currency is
	/// deducted here.
	/// </summary>
	public void JoinEvent(GameEvent gameEvent)
	{
		if (gameEvent.PayToJoin)
        {
            // A currency string other than these three passes through without a balance check, and
            // the join goes ahead.
            switch (gameEvent.CostCurrency)
            {
                case "softCurrency":
                    if (ApplicationContextProxy.UserProfile.Currency.Soft < gameEvent.Cost)
                    {
                        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.OutOfCurrency);
                        return;
                    }
                    break;
                case "hardCurrency":
                    if (ApplicationContextProxy.UserProfile.Currency.Hard < gameEvent.Cost)
                    {
                        MixpanelManager.Instance.OpenStoreMethod = MixpanelManager.StoreMethod.OutOfCoins;
                        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.HardCurrencyStore);
                        return;
                    }
                    break;
                case "eliteCurrency":
                    if (ApplicationContextProxy.UserProfile.Currency.Elite < gameEvent.Cost)
                    {
                        _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.OutOfCurrency);
                        return;
                    }
                    break;
            }
        }
		EventToJoin = gameEvent;
		_gameEventEventDispatcher.TriggerEvent(GameEventEvent.Join);
	}

	/// <summary>
	/// Clears the selected event and hides the popup, but leaves _popupRoot active.
	/// </summary>
	public void CloseTierPopup()
	{
		_tierPopup.SelectedEvent = null;
		_tierPopup.gameObject.SetActive(false);
	}

	public void CloseRewardShowcasePopup()
	{
		if (EventRewardShowcaseController != null)
			EventRewardShowcaseController.Hide();
	}

    /// <summary>
    /// Each filter method rebuilds from the user's full AllEvents list, not from the list passed to
    /// LoadEventList. Timer text on the new rows is filled on the next Update.
    /// </summary>
    public void ShowTodayFilter()
    {
        _currentPeriodFilter = PeriodFilter.Today;
        StartCoroutine(RefreshView(ApplicationContextProxy.UserProfile.AllEvents));
    }
    public void ShowMonthFilter()
    {
        _currentPeriodFilter = PeriodFilter.Month;
        StartCoroutine(RefreshView(ApplicationContextProxy.UserProfile.AllEvents));
    }      
    public void ShowWeekFilter()
    {
        _currentPeriodFilter = PeriodFilter.Week;
        StartCoroutine(RefreshView(ApplicationContextProxy.UserProfile.AllEvents));
    }
    
    /// <summary>
    /// Polls every frame, so countdowns stay current and finish or start reloads trigger without
    /// any separate timer.
    /// </summary>
    private void Update()
    {
        RefreshTimer();
    }
  }
}
