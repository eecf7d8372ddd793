/*
 * Drives the event screen of the main menu: the selected event's info bar, its chapter or node
 * layout, the bottom reward bars, and the encounter panel where the player picks a deck and
 * planeswalker and starts a match. ShowEvent enters through a coroutine that may first preload
 * textures behind a loading screen, then rebuilds the views. For a joined, ongoing event it claims
 * pending rewards through queued backend requests and animates score progress. ShowEncounter
 * records the selected encounter and node, rewires the back button and loads the encounter panel;
 * the play, heal and deck handlers then read those selections and the stored deck-assign delegate.
 * The _isBusy flag set by ActivateButton and DoStartGame blocks back navigation and play while a
 * game start is pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Lorrorio.Core;
using Lorrorio.UI;
using Solmevio.UGUI;
using Solmevio.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using MTGPQ.View;
using Localization = Lorrorio.Localization.Localization;

namespace MTGPQ.Controller
{
	public class EventEncounterController : MonoBehaviour
	{
		/// <summary>
		/// Node list shown only for the FightingNodes display type; ShowEventCoroutine hides it for
		/// every other type.
		/// </summary>
		[SerializeField]
		private FightingNodesListView _fightingNodesView;

		/// <summary>
		/// Shown only for the QuickBattle display type, where _fightingNodeController fills it
		/// through ShowQuickBattleEvent.
		/// </summary>
		[SerializeField]
		private QuickBattleEventView _quickBattleEventView;

		/// <summary>
		/// Length in seconds of the score-gain countdown in InitProgressionRewardView. With 1.5, a
		/// gain of 300 falls to 150 after 0.75 seconds.
		/// </summary>
		[SerializeField]
		float _xpLoopTotalTime = 1.5f;

		/// <summary>
		/// Pause in seconds between drawing the starting progression state and beginning the
		/// score-gain animation.
		/// </summary>
		[SerializeField]
		float _initDelay = 0.5f;

		[SerializeField]
		private EventPlayerInfoSmallView _playerInfoView;

		[SerializeField]
		private EventInfoSmallView _eventInfoView;

		[SerializeField]
		private EventEncounterView _encounterView; 

		[SerializeField]
		private UGUIFullscreenView _chapterCarouselView;

		[SerializeField]
		private EventChapterListView _chapterListView;

		/// <summary>
		/// Carousel root, active for the Linear and ChapterNodes display types and inactive for the
		/// other types.
		/// </summary>
		[SerializeField]
		private GameObject _courselRoot;

		/// <summary>
		/// Handed to each chapter view's ScrollDragSwitch in CreateEncounterList and exposed
		/// through DragControls.
		/// </summary>
		[SerializeField]
		private List<UIDragToControlTween> _dragControls;

		[SerializeField]
		private EventProgressionBottomView _progressionBottomView;

		[SerializeField]
		private EventCompetitionBottomView _competitionBottomView;

		/// <summary>
		/// Reward buttons used only by PVE_PVP events. InitDuelDecksView shows them and adds
		/// listeners; ResetEventEncounterView hides them and clears their listeners.
		/// </summary>
		[SerializeField]
		private Button m_pPVERewardsButton;

		[SerializeField]
		private Button m_pPVPRewardsButton;

		[SerializeField]
		private EventBottomTabsView _bottomTabsView;

		/// <summary>
		/// Popup raised by ClaimReward when the player's leaderboard bracket improved;
		/// CloseBracketPvpUp hides it.
		/// </summary>
		[SerializeField]
		private EventBracketUpView _bracketUpView;

		[SerializeField]
		private EventDuelDecksTeamPopupView m_pDuelDecksTeamPopupView;

		/// <summary>
		/// Images tinted by ColorUi with the event's tier color or the fallback color.
		/// </summary>
		[SerializeField]
		private Image[] _toBeColoreds;

		/// <summary>
		/// GetCurrentFightingNodeController picks between this controller and
		/// m_pDuelDecksNodeController, based on the selected event's display type.
		/// </summary>
		[SerializeField]
		private EventFightingNodeController _fightingNodeController;

		[SerializeField]
		private ProgressionEventDispatcher _progressionEventDispatcher;

		[SerializeField]
		private EventChapterNodeController _chapterNodeController;

		[SerializeField]
		private EventDuelDecksNodeController m_pDuelDecksNodeController;

		/// <summary>
		/// Looked up in Awake and can be null. Awake and OnDestroy check it before use.
		/// </summary>
		private MainMenuContext _menuContext;

		/// <summary>
		/// Chapter view instances created by ShowChapterList. ClearViews destroys them before each
		/// rebuild.
		/// </summary>
		private List<GameObject> _chapterViews = new List<GameObject>();

		/// <summary>
		/// Set by ShowEncounter and cleared by OnBackFromEncounterView. The play, heal, deck and
		/// planeswalker handlers read this selection and _selectedFightingNode.
		/// </summary>
		private Encounter _selectedEncounter = null;

		private FightingNode _selectedFightingNode = null;

		/// <summary>
		/// Set by ShowEventInfoView and cleared by OnBackFromChapterList. While it is null, Update
		/// stops refreshing timers and nodes.
		/// </summary>
		private GameEvent _selectedGameEvent = null;

		public MainMenuEventDispatcher MainMenuEventDispatcher { get; set; }

		public EventRewardAnimationController EventRewardAnimationController { get; set; }

		public List<UIDragToControlTween> DragControls
		{
			get { return _dragControls; }
		}

		/// <summary>
		/// True from Awake until InitProgressionRewardView has finished claiming rewards.
		/// ShowEventCoroutine clears it at once when the event is not joined or not ongoing.
		/// </summary>
		public bool AnimatingRewards { get; set; }

		public EventListController EventListController { get; set; }

		public EventTransitionController TransitionController { get; set; }

		public EventRewardShowcaseController EventRewardShowcaseController { get; set; }

		public GameEvent SelectedGameEvent
		{
			get { return _selectedGameEvent; }
		}

		public EventChapterListView ChapterListView
		{
			get { return _chapterListView; }
		}

		private void Awake()
		{
			// Starts true so reward animation counts as in progress until ShowEventCoroutine
			// decides otherwise.
			AnimatingRewards = true;

			_menuContext = FindObjectOfType<MainMenuContext>();

			if (_menuContext != null)
			{
				_menuContext.SetMainMenuVisible(true);
			}

			// The full, mid and low play buttons differ only by the planeswalker's health band.
			// Each gets OnPlayClick; removing listeners first keeps a repeated Awake from stacking
			// handlers.
			Button[] buttons = new Button[] {
				_encounterView.PlayButtonFull,
				_encounterView.PlayButtonMid,
				_encounterView.PlayButtonLow
			};

			for (int i = 0; i < buttons.Length; ++i)
			{
				buttons[i].onClick.RemoveAllListeners();
				buttons[i].onClick.AddListener(OnPlayClick);
			}

			// The no-health play button and the heal button both route to OnHealClick, so playing
			// at zero health starts healing instead of a match.
			_encounterView.PlayButtonNoHealth.onClick.RemoveAllListeners();
			_encounterView.PlayButtonNoHealth.onClick.AddListener(OnHealClick);

			_encounterView.HealButton.onClick.RemoveAllListeners();
			_encounterView.HealButton.onClick.AddListener(OnHealClick);
		}

		private void OnDestroy()
		{
			if (_menuContext != null)
			{
				_menuContext.ShowTopBarWithTween();
			}
			// The matchmaking coroutine runs on CoroutineHelper, not on this component. Destroying
			// this object would not stop it, so it is stopped explicitly here.
			StopMatchmaking();
		}

		private void Update()
		{
			// Runs every frame only while the info bar is active and an event is selected. The two
			// timers are refreshed each frame.
			if (_eventInfoView != null && _eventInfoView.gameObject.activeSelf && _selectedGameEvent != null)
			{
				TimerUI.SetTimer(_selectedGameEvent, _eventInfoView.Timer);
				TimerUI.SetTimer(_selectedGameEvent, _eventInfoView.SecondaryTimer);
				// Node refresh is skipped while the tier popup is open.
				// GetCurrentFightingNodeController needs _selectedGameEvent, which the outer
				// condition already guarantees.
				if ((_selectedGameEvent != null) && (!EventListController.IsTierPopupActive))
				{
					GetCurrentFightingNodeController().UpdateNodes();
				}
			}
		}

		public void HideAll()
		{
			// Pushes the move-out tween to time 1.0 rather than playing it, and hides the player
			// info.
			_eventInfoView.MoveOut.UpdateTime(1.0f);
			_playerInfoView.gameObject.SetActive(false);
		}

		private void ShowEventInfoView(GameEvent gameEvent)
		{
			// Every later call that needs the current event (Update, the handlers,
			// GetCurrentFightingNodeController) reads this field.
			_selectedGameEvent = gameEvent;
			_eventInfoView.EventType.sprite = EventUIFactory.Instance.GetEventTypeIcon(gameEvent.EventSubType);
			_eventInfoView.EventName.text = Localization.GetString(gameEvent.Name);
			// Health-ended events show a slider only while ongoing; otherwise the time-based
			// timers show. For example, ScorePercentRemaining 37 gives the label "37%" and slider
			// value 0.37.
			bool isEventEndByHealth = _selectedGameEvent.DisplayData.EventEnd == EventEndType.Health && _selectedGameEvent.IsOnGoing();
			_eventInfoView.TimeBased.SetActive(!isEventEndByHealth);
			_eventInfoView.HealthBased.SetActive(isEventEndByHealth);
			if (isEventEndByHealth)
			{
				int value = gameEvent.ScorePercentRemaining;
				_eventInfoView.SliderLabel.text = string.Format("{0}%", value);
				_eventInfoView.HealthSlider.value = value * 0.01f;
			}

			// The showcase button appears only when the event has at least one showcase entry. Its
			// listener is replaced each time, so it opens the event passed to this call.
			if (gameEvent.RewardShowcase != null && gameEvent.RewardShowcase.Count > 0)
			{
				_eventInfoView.ShowcaseButton.gameObject.SetActive(true);
				_eventInfoView.ShowcaseButton.onClick.RemoveAllListeners();
				_eventInfoView.ShowcaseButton.onClick.AddListener
				(
					() =>
					{
						EventListController.ShowShowcase(gameEvent);
					}
				);
			}
			else
			{
				_eventInfoView.ShowcaseButton.gameObject.SetActive(false);
			}

			// Rules listener is replaced each call so it always targets the event currently shown.
			_eventInfoView.RulesButton.onClick.RemoveAllListeners();
			_eventInfoView.RulesButton.onClick.AddListener(()=> EventListController.OpenRules(gameEvent));

			TimerUI.SetTimer(gameEvent, _eventInfoView.Timer);
			TimerUI.SetTimer(gameEvent, _eventInfoView.SecondaryTimer);
			_eventInfoView.gameObject.SetActive(true);
			_eventInfoView.MoveIn.PlayGroup();
		}

		/// <summary>
		/// Claims end-of-event progression rewards once, and only for events the profile has joined
		/// that are ongoing and not yet claimed. It waits for any end-event reward animation,
		/// queues the claim, polls until it completes, replays each objective-completed animation
		/// in turn, may show the bracket-up popup, and then refreshes the profile segment if
		/// needed.
		/// </summary>
		private IEnumerator ClaimReward(GameEvent gameEvent)
		{
			if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent) && gameEvent.IsOnGoing() && !gameEvent.ProgressionClaimed)
			{
				EventRewardAnimationController eventRewardAnimationController = FindObjectOfType<EventRewardAnimationController>();
				if (eventRewardAnimationController != null)
				{
					// Wait the end of all current animation before start a new one
					while (eventRewardAnimationController.IsShowingEndEventRewards)
					{
						yield return null;
					}
				}

				BackendServiceRequestRepo serviceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;

				// The factory wraps the claim call in a lambda; the request repo decides when to
				// run it.
				IServiceRequestFactory factory = ServiceRequestFactory.CreateFactory(() => EventService.ClaimEvent(gameEvent.Id));

				int haveResult = serviceRequestRepo.QueueBackendServiceRequest(
					"GameEvent_ClaimEvent",
					factory,
					new BackendServiceRequestSettings
					{
						AllowCancelOnError = true,
						ShowWaitingPopup = true
					}
					);

				// Polls the queued request each frame; the handle from QueueBackendServiceRequest
				// identifies it.
				while (!serviceRequestRepo.IsBackendServiceRequestCompleted(haveResult))
				{
					yield return null;
				}
				// Set once the request completes, whether or not it succeeded. A later call
				// therefore skips the claim either way.
				gameEvent.ProgressionClaimed = true;

				bool bRequiresUpdateSegment = false;

				if (serviceRequestRepo.IsBackendServiceRequestSuccessful(haveResult))
				{
					ServiceResponseEndEvent payload = serviceRequestRepo.GetBackendServiceRequestPayload<ServiceResponseEndEvent>(haveResult);
					// Animations play one after another because each is awaited with yield return
					// before the next log entry. Log ids missing from gameEvent.Objectives are
					// logged and skipped.
					for (int i = 0; i < payload.Context.ObjectiveRewardLogList.Count; ++i)
					{
						// Show all objective we received
						ObjectiveRewardLog objectifLog = payload.Context.ObjectiveRewardLogList[i];
						EncounterObjective objectif = gameEvent.Objectives.Find(obj => obj.Id == objectifLog.ObjectiveId);
						if (objectif != null)
						{
							objectif.Complete();
							yield return StartCoroutine(EventRewardAnimationController.DoShowObjectiveCompleted(
								objectif,
								objectifLog.RewardLogList,
								gameEvent,
								null
								));
						}
						else
						{
							Debug.LogErrorFormat("Objective \"{0}\" not found! static data might be out dated.", objectifLog.ObjectiveId);
						}
					}
					// Decided from the reward logs; the actual segment request waits until after
					// the bracket check below.
					bRequiresUpdateSegment = GameUtility.IsRewardSegmentUpdateRequired(payload.Context.ObjectiveRewardLogList);
				}

				// We show bracket up if he have already been to this event and if the new rank or guild rank is better than previous one
				if (!gameEvent.HasAlreadyShownBracketUp() && gameEvent.RankBeforeEncounter >= 0)
				{
					EncounterObjective bracketObjective = gameEvent.GetBracket(gameEvent.RankBeforeEncounter);
					if (bracketObjective != null)
					{
						ObjectiveCondition currentRankCondition = bracketObjective.Conditions.Find(c => c.ObjectiveType == ObjectiveType.LeaderboardRank);

						EncounterObjective newBracketObjective = gameEvent.GetBracket(gameEvent.Rank);
						ObjectiveCondition newRankCondition = newBracketObjective != null ? newBracketObjective.Conditions.Find(c => c.ObjectiveType == ObjectiveType.LeaderboardRank) : null;
						// The new bracket counts as better when its upper bound is at or below the
						// old bracket's lower value. For example, an old condition Value 10, Max
						// 50 and a new one Value 0, Max 10 gives 10 <= 10, and the popup reads
						// "1-10".
						if (newRankCondition != null && newRankCondition.Value.Max <= currentRankCondition.Value.Value)
						{
							_bracketUpView.Bracket.text = string.Format("{0}-{1}", newRankCondition.Value.Value + 1, newRankCondition.Value.Max);
							_bracketUpView.gameObject.SetActive(true);
							gameEvent.SetAlreadyShownBracketUp();
						}
					}
				}

				// We need to do this after possible new roster unlocked
				if (bRequiresUpdateSegment)
				{
					// Runs after the objective animations, per the note above. The coroutine only
					// waits for completion and does not check the outcome.
					factory = ServiceRequestFactory.CreateFactory(ProfileService.UpdateProfileSegment);

					int uiUpdateResult = serviceRequestRepo.QueueBackendServiceRequest(
							"GameEvent_ClaimEvent",
							factory,
							new BackendServiceRequestSettings
							{
								AllowCancelOnError = true,
								ShowWaitingPopup = true
							}
						);

					while (!serviceRequestRepo.IsBackendServiceRequestCompleted(uiUpdateResult))
					{
						yield return null;
					}
				}
			}
		}

		public void CloseBracketPvpUp()
		{
			_bracketUpView.gameObject.SetActive(false);
		}

		private void ClearViews()
		{
			// Destroys the carousel chapter instances and clears the list, then asks both node
			// controllers to clear their own views. This prevents duplicates when ShowEvent runs
			// again.
			for (int i = 0; i < _chapterViews.Count; i++)
			{
				Destroy(_chapterViews[i]);
			}

			_chapterViews.Clear();

			_fightingNodeController.ClearViews();
			m_pDuelDecksNodeController.ClearViews();
		}

		/// <summary>
		/// Public entry for showing an event. Its work runs as a coroutine so asset preloading can
		/// span frames.
		/// </summary>
		public void ShowEvent(GameEvent gameEvent, bool immediate = false, FightingNode pNode = null)
		{
			StartCoroutine(ShowEventCoroutine(gameEvent, immediate, pNode));
		}

		private IEnumerator ShowEventCoroutine(GameEvent gameEvent, bool immediate, FightingNode pNode = null)
		{
			// When immediate is false, rendering waits until preloading finishes (only DuelDecks
			// events load anything). The same flag is passed to GoToTab.
			if (!immediate)
			{
				yield return StartCoroutine(WaitPreloadAssets(gameEvent));
			}

			ClearViews();

			_chapterListView.gameObject.SetActive(true);

			// InitBottomView runs before the info bar and the reward bars. The bars' alpha set
			// there may be overwritten by InitProgressionRewardView and InitCompetitionRewardView
			// later in this method.
			InitBottomView(gameEvent);
			_eventInfoView.BackButton.gameObject.SetActive(true);
			// Back now returns from the chapter list. ShowEncounter swaps this listener while an
			// encounter is open.
			_eventInfoView.BackButton.onClick.RemoveAllListeners();
			_eventInfoView.BackButton.onClick.AddListener(OnBackFromChapterList);

			TransitionController.GoToTab((int) EventTransitionController.EventTransitionGameObject.Rewards, immediate);

			ShowEventInfoView(gameEvent);

			// Reward bars and claims apply only to joined, ongoing events. ResetEventEncounterView
			// first clears listeners, so the AddListener calls below do not pile up across
			// repeated ShowEvent calls.
			if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent) && gameEvent.IsOnGoing())
			{
				ResetEventEncounterView();

				if (gameEvent.EventType == GameEventType.PVE_PVP)
				{
					InitDuelDecksView(gameEvent);
					// PVE_PVP events claim right away. The other path claims at the end of
					// InitProgressionRewardView, after the score animation.
					StartCoroutine(ClaimReward(gameEvent));
				}
				else
				{
					// Toggle state is set while the toggles have no listeners
					// (ResetEventEncounterView removed them), so setting isOn here does not fire
					// OnBottomTabChanged.
					bool personnalObjetcive = gameEvent.HasPersonnalObjectives(true);
					bool guildObjective = gameEvent.HasGuildObjectives(false);

					_bottomTabsView.PlayerToggle.gameObject.SetActive(personnalObjetcive);
					_bottomTabsView.GuildToggle.gameObject.SetActive(guildObjective);

					if (personnalObjetcive)
					{
						_bottomTabsView.PlayerToggle.isOn = true;
						_bottomTabsView.GuildToggle.isOn = false;
					}
					else if (guildObjective)
					{
						_bottomTabsView.PlayerToggle.isOn = false;
						_bottomTabsView.GuildToggle.isOn = true;
					}

					_bottomTabsView.PlayerToggle.onValueChanged.AddListener(OnBottomTabChanged);
					_bottomTabsView.GuildToggle.onValueChanged.AddListener(OnBottomTabChanged);

					AnimatingRewards = true;
					// The guild view is chosen only when there are guild objectives but no
					// personal ones, matching the toggle that was switched on above.
					StartCoroutine(InitProgressionRewardView(gameEvent, (personnalObjetcive == false && guildObjective == true) ? true : false));
					InitCompetitionRewardView(gameEvent, (personnalObjetcive == false && guildObjective == true) ? true : false);
				}
			}
			else
			{
				AnimatingRewards = false;
			}

			ArtManager.RequestRawImageSprite(gameEvent.DisplayData.Background, _chapterListView.Background,
				Constants.kBackgroundSubPath + gameEvent.DisplayData.Background);

			// Duel decks nodes start hidden; only the DuelDecks case below shows them again.
			m_pDuelDecksNodeController.SetVisible(false);

			// Only one layout root is left active for the display type. A type not listed leaves
			// the roots as they were.
			switch (gameEvent.DisplayData.Type)
			{
				case GameEventDisplayType.Linear:
					_courselRoot.gameObject.SetActive(true);
					_fightingNodesView.gameObject.SetActive(false);
					_quickBattleEventView.gameObject.SetActive(false);
					ShowChapterList(gameEvent);
					break;
				case GameEventDisplayType.FightingNodes:
					_courselRoot.gameObject.SetActive(false);

					_fightingNodesView.gameObject.SetActive(true);
					_fightingNodeController.ShowFightingNodesList(gameEvent);
					_quickBattleEventView.gameObject.SetActive(false);
					break;
				case GameEventDisplayType.ChapterNodes:
					_courselRoot.gameObject.SetActive(true);
					_fightingNodesView.gameObject.SetActive(false);
					_chapterNodeController.ShowChapterNode(gameEvent);
					_quickBattleEventView.gameObject.SetActive(false);
					break;
				case GameEventDisplayType.QuickBattle:
					_courselRoot.gameObject.SetActive(false);
					_fightingNodesView.gameObject.SetActive(false);
					_quickBattleEventView.gameObject.SetActive(true);
					_fightingNodeController.ShowQuickBattleEvent(gameEvent);
					break;
				case GameEventDisplayType.DuelDecks:
					m_pDuelDecksNodeController.SetVisible(true);
					_courselRoot.gameObject.SetActive(false);
					_fightingNodesView.gameObject.SetActive(false);
					_quickBattleEventView.gameObject.SetActive(false);
					m_pDuelDecksNodeController.ShowFightingNodesList(gameEvent);
					break;
			}

			Color primaryColor;
			// Tier events take their color from the tier index; otherwise a fixed color from a hex
			// string is used.
			if (gameEvent.HasTierObjectives())
			{
				primaryColor = EventUIFactory.Instance.GetTierColor(gameEvent.GetTierIndex());
			}
			else
			{
				primaryColor = new RenrenorColor("628396FF");
			}

			// A node passed in, for example when returning to a specific node, opens immediately
			// on the regular fighting node controller.
			if (pNode != null)
			{
				_fightingNodeController.OpenNode(pNode, gameEvent);
			}

			ColorUi(primaryColor);
		}

		private void ResetEventEncounterView()
		{
			// Brings the bottom area back to a blank state. It removes toggle, rank, reward and
			// PVE/PVP listeners and hides those elements, so the caller can rebuild them for the
			// current event.
			_bottomTabsView.PlayerToggle.onValueChanged.RemoveAllListeners();
			_bottomTabsView.GuildToggle.onValueChanged.RemoveAllListeners();
			_bottomTabsView.PlayerToggle.gameObject.SetActive(false);
			_bottomTabsView.GuildToggle.gameObject.SetActive(false);
			_progressionBottomView.gameObject.SetActive(false);
			// These null checks guard against buttons that are not assigned in this view.
			if (_progressionBottomView.ShowRewardButton != null && _progressionBottomView.ShowRewardButton.onClick != null)
			{
				_progressionBottomView.ShowRewardButton.onClick.RemoveAllListeners();
			}
			_competitionBottomView.gameObject.SetActive(false);
			if (_competitionBottomView.RankButton != null && _competitionBottomView.RankButton.onClick != null)
			{
				_competitionBottomView.RankButton.onClick.RemoveAllListeners();
			}
			m_pPVERewardsButton.gameObject.SetActive(false);
			if (m_pPVERewardsButton.onClick != null)
			{
				m_pPVERewardsButton.onClick.RemoveAllListeners();
			}
			m_pPVPRewardsButton.gameObject.SetActive(false);
			if (m_pPVPRewardsButton.onClick != null)
			{
				m_pPVPRewardsButton.onClick.RemoveAllListeners();
			}
		}

		/// <summary>
		/// Shows the two Duel Decks reward buttons and the player toggle. Their listeners are added
		/// without removal because ResetEventEncounterView has just cleared them.
		/// </summary>
		private void InitDuelDecksView(GameEvent pGameEvent)
		{
			m_pPVERewardsButton.gameObject.SetActive(true);
			m_pPVPRewardsButton.gameObject.SetActive(true);
			if (_bottomTabsView != null && _bottomTabsView.PlayerToggle != null)
			{
				_bottomTabsView.PlayerToggle.gameObject.SetActive(true);
				_bottomTabsView.PlayerToggle.interactable = true;
			}
			// Each button opens the rewards screen on its own tab for this event, by setting the
			// dispatcher parameter before triggering the event.
			m_pPVPRewardsButton.onClick.AddListener(() =>
			{
				EventRewardsParameters eventRewardsParameters = new EventRewardsParameters
				{
					GameEvent = pGameEvent,
					SelectedTab = RewardTab.DuelDecksPVPProgression
				};

				ApplicationContextProxy.MainMenuEventDispatcher.Parameter = eventRewardsParameters;
				ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
			});
			m_pPVERewardsButton.onClick.AddListener(() =>
			{
				EventRewardsParameters eventRewardsParameters = new EventRewardsParameters
				{
					GameEvent = pGameEvent,
					SelectedTab = RewardTab.DuelDecksPVEProgression
				};

				ApplicationContextProxy.MainMenuEventDispatcher.Parameter = eventRewardsParameters;
				ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
			});
		}

		private void ColorUi(Color color)
		{
			// Tints every image in _toBeColoreds; an empty array does nothing.
			foreach (Image tbc in _toBeColoreds)
			{
				tbc.color = color;
			}
		}

		/// <summary>
		/// Fills one chapter view with an element for each of the chapter's nodes that has an
		/// encounter in the event. Nodes without an encounter are skipped.
		/// </summary>
		private void CreateEncounterList(EventChapterView chapterView, Chapter chapter, GameEvent gameEvent, bool isUniqueChapter)
		{
			bool isPlayingOrFinishedEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent);

			// A single-chapter event hides the chapter title.
			chapterView.TitleRoot.SetActive(!isUniqueChapter);
			chapterView.Title.text = Localization.GetString(chapter.Name);

			chapterView.ScrollDragSwitch.DragControls = _dragControls;

			List<Entity> nodes = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEventNodes(chapter.Nodes);
			for (int k = 0; k < nodes.Count; ++k)
			{
				Encounter encounter = gameEvent.GetEncounter(nodes[k].Id);
				if (encounter != null)
				{
					GameObject encounterListElementGo = EventUIFactory.Instance.CreateEncounterListElementView();
					encounterListElementGo.transform.SetParent(chapterView.EncounterRoot, false);
					EventEncounterListElementView encounterListElement = encounterListElementGo.GetComponent<EventEncounterListElementView>();

					// Opponent art comes from the planeswalker database entry. It is cropped with
					// the slim reference rect into the element's mask.
					PlaneswalkerData planeswalkerData = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(encounter.OpponentPlaneswalker.StaticId).GetComponent<PlaneswalkerData>();

					ArtManager.RequestRawImageTextureWithMask(
						planeswalkerData.Art, 
						encounterListElement.Background, 
						encounterListElement.Mask.rectTransform, 
						Constants.kSlimPlaneswalkerReference, 
						planeswalkerData.Art.SlimRect, 
						ArtManager.GetPlaneswalkerArtPath(planeswalkerData.Series, planeswalkerData.Art.ArtId));

					encounterListElement.Title.text = DescriptionGenerator.ParseLocalizationVariables(encounter.Data.Name, encounter.Data.LocalizedParams);

					// Progress shows only for unlocked encounters of a joined, ongoing event;
					// otherwise the locked overlay stays. For example, 3 of 4 objectives completed
					// gives slider value 0.75 and the text "75%".
					if (encounter.Unlocked && isPlayingOrFinishedEvent && gameEvent.IsOnGoing())
					{
						encounterListElement.ProgressionSlider.value = (float) encounter.CompletedObjectiveCount / (float) encounter.ObjectiveCount;
						int percent = Mathf.RoundToInt(encounterListElement.ProgressionSlider.value * 100.0f);
						encounterListElement.ProgressionText.text = percent.ToString() + "%";
						encounterListElement.LockedView.SetActive(false);
					}
					else
					{
						encounterListElement.LockedView.SetActive(true);
					}

					// encounter is declared inside the loop, so each button's lambda captures its
					// own encounter, not the last one.
					encounterListElement.SelectEncounterButton.onClick.AddListener(() => ShowEncounterAndAssign(encounter, gameEvent));
				}
			}
		}

		/// <summary>
		/// Opens an encounter with a deck-assign delegate that ignores its node and event
		/// arguments. It delegates to the chapter node controller and passes a callback that
		/// reopens the returned encounter through this same method, so the panel reloads after
		/// reassignment.
		/// </summary>
		private void ShowEncounterAndAssign(Encounter encounter, GameEvent gameEvent)
		{
			ShowEncounter(
				encounter,
				null,
				gameEvent,
				(fn, ge) => _chapterNodeController.DoDeckAssign(
						encounter,
						gameEvent,
						e => ShowEncounterAndAssign(e, gameEvent)
					)
				);
		}

		/// <summary>
		/// Signature for coroutines run by OnPlaneswalkerClick to let the player assign a deck to a
		/// node.
		/// </summary>
		public delegate IEnumerator DeckAssignDelegate(FightingNode fightingNode, GameEvent gameEvent);

		/// <summary>
		/// PVP is never PVE and PVE always is. For PVE_PVP, the encounter's matchmaking flag
		/// decides. Any other event type returns false.
		/// </summary>
		public static bool IsEncounterPve(Encounter encounter)
		{
			// Encouter is pve if event match type is pve, or if event match type is pve_pvp and this is not a matchmaking considered opponent.
			bool bIsPve = false;
			GameEvent gameEvent = encounter.GameEvent;
			if (gameEvent.EventType == GameEventType.PVP)
			{
				bIsPve = false;
			}
			else if (gameEvent.EventType == GameEventType.PVE)
			{
				bIsPve = true;
			}
			else if (gameEvent.EventType == GameEventType.PVE_PVP)
			{
				if (encounter.IsMatchmakingOpponent())
				{
					bIsPve = false;
				}
				else
				{
					bIsPve = true;
				}
			}
			return bIsPve;
		}

		/// <summary>
		/// Duel Decks is identified only by the display type, not by EventType.
		/// </summary>
		public static bool IsDuelDecks(GameEvent pGameEvent)
		{
			return pGameEvent.DisplayData.Type == GameEventDisplayType.DuelDecks;
		}

		/// <summary>
		/// Stored by LoadEncounterView; when null, OnPlaneswalkerClick falls back to the PreFight
		/// screen.
		/// </summary>
		private DeckAssignDelegate _deckAssign;
		private Deck _selectedDeck;
		/// <summary>
		/// Set when a source deck's changes cannot be copied into the encounter deck. It swaps the
		/// play buttons for the switch-deck button and shows the invalid-deck marker.
		/// </summary>
		private bool _invalidatedSourceDeck;
		/// <summary>
		/// Handle of the matchmaking coroutine on CoroutineHelper. Non-null means a search is
		/// running; StopMatchmaking stops it and clears it.
		/// </summary>
		private Coroutine _matchmakeRoutine;
		/// <summary>
		/// Rebuilt on each load. It restarts matchmaking for the current encounter and is also the
		/// OnExit callback of the deck editor opened by OnDeckClick.
		/// </summary>
		private UnityAction _matchmakingRestart;

		/// <summary>
		/// Rebuilds the encounter panel for one encounter. In order, it keeps the delegate, stops
		/// any previous matchmaking, sets objectives, syncs the deck with its source, picks play
		/// buttons by health, sets up the opponent (possibly starting matchmaking), and finally
		/// decides whether play is enabled.
		/// </summary>
		private void LoadEncounterView(Encounter encounter, FightingNode fightingNode, GameEvent gameEvent, DeckAssignDelegate assignDelegate)
		{
			_deckAssign = assignDelegate;
			StopMatchmaking();
			Debug.Log("Todo: PVE_PVP");
			_encounterView.ObjectiveView.SetObjectives(encounter, encounter.GetObjectives(), new List<EncounterObjective>(), null, gameEvent.EventType == GameEventType.PVP);

			_selectedDeck = encounter.SelectedDeck;
			_invalidatedSourceDeck = false;

			Planeswalker selectedPlaneswalker = null;

			// Without a selected deck, the else branch below shows only the full play button, with
			// no deck view and no planeswalker.
			if (_selectedDeck != null)
			{
				// A static planeswalker rule keeps the encounter's own planeswalker. It also
				// disables the source-deck handling below.
				bool bPlaneswalkerStaticRule = encounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticPlaneswalker) != null;

				if (encounter.SelectedPlaneswalker != null && bPlaneswalkerStaticRule)
				{
					selectedPlaneswalker = encounter.SelectedPlaneswalker;
				}
				else
				{
					selectedPlaneswalker = _selectedDeck.GetPlaneswalker();
				}

				_encounterView.PlayerView.Setup(selectedPlaneswalker, ApplicationContextProxy.UserProfile.ProfileId, ApplicationContextProxy.UserProfile.Username, gameEvent.Score, gameEvent.Rank);
				_encounterView.EventDeckView.SetActive(true);

				// Decks flagged IsFakeInfo cannot switch planeswalkers.
				if (_selectedDeck.IsFakeInfo)
				{
					_encounterView.PlaneswalkerSwitchButton.SetActive(false);
				}
				else
				{
					_encounterView.PlaneswalkerSwitchButton.SetActive(true);
				}

				if (_selectedDeck.IsEventDeck)
				{
					// Check if Source of SelectedDeck is midding
					if (!_selectedDeck.DeckHasSource || _selectedDeck.SourceDeck.IsEventDeck)
					{
						if (!bPlaneswalkerStaticRule)
						{
							DeckInfo assignedDeck =
								ApplicationContextProxy.UserProfile.EventDecks.SetDeck(gameEvent, encounter.Id,
									selectedPlaneswalker.StaticId, _selectedDeck.Cards);

							Deck justRecreated = new Deck(new Entity(Guid.NewGuid()), assignedDeck);
							_selectedDeck.OverrideSourceDeck(justRecreated);
							_selectedDeck.RestoreSourceLink();
						}
					}
				}

				// We only have to do something if the current deck is not currently on a broken link with it's SourceDeck
				// If source deck is the same as the current deck, nothing to difference between current selected deck and the source
				// We have to do something if there is a difference between source deck and selected Deck
				if (_selectedDeck.DeckHasSource && !_selectedDeck.IsSourceLinkBroken && !bPlaneswalkerStaticRule && _selectedDeck.GetModifiedFromSource())
				{
					ElligibilityData elgibilityData = null;
					if (fightingNode != null)
					{
						elgibilityData = fightingNode.Eligibility;
					}
					if (elgibilityData == null)
					{
						elgibilityData = encounter.Eligibility;
					}

					if (elgibilityData == null
						|| !_selectedDeck.IsSourceLinkBroken
						&& _selectedDeck.SourceDeck.Cards.Count == Constants.kMaxCardsInDeck
						&& DeckEditController.AreAllCardsValid(_selectedDeck.SourceDeck, elgibilityData, selectedPlaneswalker.Data.Mana))
					{
						Debug.Log("Updating deck to source");

						// Copies the source cards and clears the wishlist, then sends the new
						// assignment to the server in the background.
						_selectedDeck.Cards.Clear();
						_selectedDeck.Cards.AddRange(_selectedDeck.SourceDeck.Cards);
						_selectedDeck.Wishlist.Clear();

						StartCoroutine(UpdateDeckAssign(_selectedDeck, encounter));
					}
					else
					{
						Debug.Log("Cannot update deck to source");
						_invalidatedSourceDeck = true;
					}
				}

				// The deck icon reflects where the source deck came from: event, theme or custom.
				// A real deck with no source only logs an error.
				if (_selectedDeck.DeckHasSource)
				{
					if (_selectedDeck.SourceDeck.IsEventDeck)
					{
						_encounterView.EventDeckIcon.sprite = IconFactory.Instance.EventDeckIcon;
					}
					else if (_selectedDeck.SourceDeck.IsThemeDeck)
					{
						_encounterView.EventDeckIcon.sprite = IconFactory.Instance.ThemedDeckIcon;
					}
					else
					{
						_encounterView.EventDeckIcon.sprite = IconFactory.Instance.CustomDeckIcon;
					}
				}
				else if(!_selectedDeck.IsFakeInfo)
				{
					Debug.LogError("Deck sould have a source");
				}

				// For example, with MaxHp 40: hp 25 (> 20) shows Full, hp 10 (> 4) shows Mid, hp 3
				// shows Low, and hp 0 shows NoHealth. An invalidated source deck takes precedence
				// and shows only the switch-deck button.
				int hp = selectedPlaneswalker.PredictedCurrentHp;

				// Healing is offered only between zero and full health; at zero, the NoHealth play
				// button handles healing.
				_encounterView.HealButton.gameObject.SetActive(hp < selectedPlaneswalker.MaxHp && hp > 0);

				if (_invalidatedSourceDeck)
				{
					_encounterView.PlayButtonSwitchDeck.gameObject.SetActive(true);
					_encounterView.PlayButtonFull.gameObject.SetActive(false);
					_encounterView.PlayButtonMid.gameObject.SetActive(false);
					_encounterView.PlayButtonLow.gameObject.SetActive(false);
					_encounterView.PlayButtonNoHealth.gameObject.SetActive(false);
				}
				else if (hp > 0.5f * selectedPlaneswalker.MaxHp)
				{
					_encounterView.PlayButtonSwitchDeck.gameObject.SetActive(false);
					_encounterView.PlayButtonFull.gameObject.SetActive(true);
					_encounterView.PlayButtonMid.gameObject.SetActive(false);
					_encounterView.PlayButtonLow.gameObject.SetActive(false);
					_encounterView.PlayButtonNoHealth.gameObject.SetActive(false);
				}
				else if (hp > 0.1f * selectedPlaneswalker.MaxHp)
				{
					_encounterView.PlayButtonSwitchDeck.gameObject.SetActive(false);
					_encounterView.PlayButtonFull.gameObject.SetActive(false);
					_encounterView.PlayButtonMid.gameObject.SetActive(true);
					_encounterView.PlayButtonLow.gameObject.SetActive(false);
					_encounterView.PlayButtonNoHealth.gameObject.SetActive(false);
				}
				else if (hp > 0)
				{
					_encounterView.PlayButtonSwitchDeck.gameObject.SetActive(false);
					_encounterView.PlayButtonFull.gameObject.SetActive(false);
					_encounterView.PlayButtonMid.gameObject.SetActive(false);
					_encounterView.PlayButtonLow.gameObject.SetActive(true);
					_encounterView.PlayButtonNoHealth.gameObject.SetActive(false);
				}
				else
				{
					_encounterView.PlayButtonSwitchDeck.gameObject.SetActive(false);
					_encounterView.PlayButtonFull.gameObject.SetActive(false);
					_encounterView.PlayButtonMid.gameObject.SetActive(false);
					_encounterView.PlayButtonLow.gameObject.SetActive(false);
					_encounterView.PlayButtonNoHealth.gameObject.SetActive(true);
				}

				Text[] potionCounts = _encounterView.PotionCounts;

				for (int i = 0; i < potionCounts.Length; ++i)
				{
					potionCounts[i].text = ApplicationContextProxy.UserProfile.PotionsRemaining.ToString();
				}

				// Clears _isBusy. The interactable values set here are overwritten at the end of
				// the method by bEncounter_Unlocked.
				ActivateButton(true);
			}
			else
			{
				_encounterView.PlayButtonSwitchDeck.gameObject.SetActive(false);
				_encounterView.HealButton.gameObject.SetActive(false);
				_encounterView.PlayButtonFull.gameObject.SetActive(true);
				_encounterView.PlayButtonMid.gameObject.SetActive(false);
				_encounterView.PlayButtonLow.gameObject.SetActive(false);
				_encounterView.PlayButtonNoHealth.gameObject.SetActive(false);
				_encounterView.EventDeckView.SetActive(false);
				_encounterView.PlayerView.Setup(null, ApplicationContextProxy.UserProfile.ProfileId, ApplicationContextProxy.UserProfile.Username, gameEvent.Score, gameEvent.Rank);
			}

			_encounterView.InvalidEventDeck.SetActive(_invalidatedSourceDeck);

			_encounterView.PlayerView.OnPlaneswalkerPressed.RemoveAllListeners();
			// The planeswalker portrait is clickable only on unlocked encounters. The switch-deck
			// button always gets the handler.
			if (encounter.Unlocked)
			{
				_encounterView.PlayerView.OnPlaneswalkerPressed.AddListener(OnPlaneswalkerClick);
			}

			_encounterView.PlayButtonSwitchDeck.onClick.RemoveAllListeners();
			_encounterView.PlayButtonSwitchDeck.onClick.AddListener(OnPlaneswalkerClick);

			// A selected planeswalker with no predicted health locks play even on an unlocked
			// encounter.
			bool bPlaneswalkerCannotFight = selectedPlaneswalker != null && !(selectedPlaneswalker.PredictedCurrentHp > 0);
			bool bEncounter_Unlocked = encounter.Unlocked && !bPlaneswalkerCannotFight; // Encounter is lock if planeswalker can't fight
			// The opponent comes from an existing leaderboard match, from static PVE data, or else
			// from matchmaking. The matchmaking case locks play.
			if (encounter.Match != null && encounter.Match.LeaderboardEntry != null)
			{
				ServerLeaderboardItem item = encounter.Match.LeaderboardEntry;
				_encounterView.OpponentView.Setup(encounter.OpponentPlaneswalker,
					item.AccountId.ToString(), item.Name, item.Score, item.Rank);
			}
			else if (IsEncounterPve(encounter))
			{
				_encounterView.OpponentView.Setup(encounter.OpponentPlaneswalker,
					string.Empty, encounter.OpponentPlaneswalker.LocalizedName, -1, -1);
				_encounterView.OpponentView.SetLevel(encounter.Data.Level);
			}
			else
			{
				bEncounter_Unlocked = false; // Encounter is lock if matchmaking fail
				_encounterView.OpponentView.Setup();
				// Matchmaking starts only when the encounter has a deck. The completion callback
				// clears the handle and the fetching indicator, so StopMatchmaking then has
				// nothing to stop.
				_matchmakingRestart = () =>
				{
					if (encounter.SelectedDeck != null)
					{
						_encounterView.OpponentView.SetFetching(true);
						_matchmakeRoutine = CoroutineHelper.Instance.StartCoroutine(GetCurrentFightingNodeController().MatchmakeUntilSuccess(
														fightingNode,
														gameEvent,
														() =>
														{
															_matchmakeRoutine = null;
															_encounterView.OpponentView.SetFetching(false);
														}));
					}
				};
				// Invoked immediately. The same closure is kept for OnDeckClick to pass as the
				// deck editor's OnExit.
				_matchmakingRestart.Invoke();
			}

			if (gameEvent.HasScoreObjectives())
			{
				_encounterView.PlayerView.SetScoreVisible(true);
				_encounterView.OpponentView.SetScoreVisible(true);
			}
			else
			{
				_encounterView.PlayerView.SetScoreVisible(false);
				_encounterView.OpponentView.SetScoreVisible(false);
			}

			// The final play state. It overrides ActivateButton(true) from the deck branch above.
			_encounterView.PlayButtonFull.interactable = bEncounter_Unlocked;
			_encounterView.PlayButtonMid.interactable = bEncounter_Unlocked;
			_encounterView.PlayButtonLow.interactable = bEncounter_Unlocked;
		}

		/// <summary>
		/// Needs _selectedGameEvent to be set. It returns the Duel Decks controller only for that
		/// display type.
		/// </summary>
		private EventFightingNodeController GetCurrentFightingNodeController()
		{
			if (_selectedGameEvent.DisplayData.Type == GameEventDisplayType.DuelDecks)
			{
				return m_pDuelDecksNodeController;
			}
			else
			{
				return _fightingNodeController;
			}
		}

		/// <summary>
		/// Sends the deck-to-node assignment for every node returned by GetDeckAssignNodes. After a
		/// successful request it records the assignment on the event, passing default(Deck) as the
		/// third argument.
		/// </summary>
		private static IEnumerator UpdateDeckAssign(Deck deck, Encounter encounter)
		{
			IServiceRequestFactory factory = ServiceRequestFactory.CreateFactory(() => EventService.AssignDeckToNode(
				deck,
				encounter.GameEvent.Id,
				encounter.GameEvent.GetDeckAssignNodes(encounter.Id)
			));

			BackendServiceRequestRepo serviceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;

			int result = serviceRequestRepo.QueueBackendServiceRequest(
				"GameEvent_AssignDeck",
				factory,
				new BackendServiceRequestSettings
				{
					AllowCancelOnError = true,
					ShowWaitingPopup = true
				}
				);

			while (!serviceRequestRepo.IsBackendServiceRequestCompleted(result))
			{
				yield return null;
			}

			if (serviceRequestRepo.IsBackendServiceRequestSuccessful(result))
			{
				encounter.GameEvent.AssignDeck(encounter, deck, default(Deck));
			}
		}

		/// <summary>
		/// The rank and score buttons appear only when the event has competition or progression
		/// objectives. Each opens the rewards screen on the matching tab. Listeners are replaced so
		/// a click targets this event.
		/// </summary>
		public void InitPlayerInfoView(GameEvent gameEvent)
		{
			if (gameEvent.GetCompetitionObjectives(false).Count > 0)
			{
				_playerInfoView.RankButton.gameObject.SetActive(true);
				_playerInfoView.Rank.text = string.Format(Lorrorio.Localization.Localization.GetString("Event_Reward_Rank"), gameEvent.Rank);

				_playerInfoView.RankButton.onClick.RemoveAllListeners();
				_playerInfoView.RankButton.onClick.AddListener(() =>
				{
					EventRewardsParameters eventRewardsParameters = new EventRewardsParameters
					{
						GameEvent = gameEvent,
						SelectedTab = RewardTab.LeaderboardPlayerAround
					};

					ApplicationContextProxy.MainMenuEventDispatcher.Parameter = eventRewardsParameters;
					ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
				});
			}
			else
			{
				_playerInfoView.RankButton.gameObject.SetActive(false);
			}

			if (gameEvent.GetProgressionObjectives(false).Count > 0)
			{
				_playerInfoView.ScoreButton.gameObject.SetActive(true);
				_playerInfoView.Score.text = string.Format(Lorrorio.Localization.Localization.GetString("Event_Reward_Score"), gameEvent.Score);

				_playerInfoView.ScoreButton.onClick.RemoveAllListeners();
				_playerInfoView.ScoreButton.onClick.AddListener(() =>
				{
					EventRewardsParameters eventRewardsParameters = new EventRewardsParameters
					{
						GameEvent = gameEvent,
						SelectedTab = RewardTab.PlayerProgression
					};

					ApplicationContextProxy.MainMenuEventDispatcher.Parameter = eventRewardsParameters;
					ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
				});
			}
			else
			{
				_playerInfoView.ScoreButton.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Switches to the what-to-play tab, records the encounter and node for the handlers, and
		/// points Back at the encounter view before loading the panel.
		/// </summary>
		public void ShowEncounter(Encounter encounter, FightingNode fightingNode, GameEvent gameEvent, DeckAssignDelegate assignDelegate)
		{
			TransitionController.GoToTab((int) EventTransitionController.EventTransitionGameObject.WhatToPlay, false);

			_selectedEncounter = encounter;
			_selectedFightingNode = fightingNode;

			_eventInfoView.BackButton.onClick.RemoveAllListeners();
			_eventInfoView.BackButton.onClick.AddListener(OnBackFromEncounterView);

			LoadEncounterView(encounter, fightingNode, gameEvent, assignDelegate);
		}

		/// <summary>
		/// True while a game start is pending. It blocks OnPlayClick and both back handlers.
		/// </summary>
		private bool _isBusy = false;

		/// <summary>
		/// Set when the low-health prompt is shown. Nothing in this class clears it, so the prompt
		/// appears at most once per controller instance.
		/// </summary>
		private bool _shownLowHealthPrompt;

		public void OnBackFromEncounterView()
		{
			// Ignored while busy. Otherwise it returns to the rewards tab, clears the selection,
			// restores the chapter-list Back handler and stops matchmaking.
			if (!_isBusy)
			{
				TransitionController.GoToTab((int) EventTransitionController.EventTransitionGameObject.Rewards, false);
				_selectedEncounter = null;
				_selectedFightingNode = null;
				_playerInfoView.BackButton.onClick.RemoveAllListeners();

				_eventInfoView.BackButton.onClick.RemoveAllListeners();
				_eventInfoView.BackButton.onClick.AddListener(OnBackFromChapterList);

				_chapterListView.gameObject.SetActive(true);
				_eventInfoView.gameObject.SetActive(true);
				_playerInfoView.gameObject.SetActive(false);

				_menuContext.SetMainMenuVisible(true);
				StopMatchmaking();
			}
		}

		/// <summary>
		/// Stops the search through CoroutineHelper because that is where the routine was started.
		/// </summary>
		private void StopMatchmaking()
		{
			if (_matchmakeRoutine != null)
			{
				CoroutineHelper.Instance.StopCoroutine(_matchmakeRoutine);
				_matchmakeRoutine = null;
				_encounterView.OpponentView.SetFetching(false);
			}
		}

		/// <summary>
		/// Redraws both reward bars for the currently toggled side after the rewards screen closes.
		/// </summary>
		public void OnBackFromRewardsView()
		{
			StartCoroutine(InitProgressionRewardView(_selectedGameEvent, _bottomTabsView.GuildToggle.isOn));
			InitCompetitionRewardView(_selectedGameEvent, _bottomTabsView.GuildToggle.isOn);
		}

		public void OnPlaneswalkerClick()
		{
			// The node is matched by entity id to the encounter id. It can be null when the
			// encounter is not a fighting node.
			FightingNode fightingNode = _selectedGameEvent.FightingNodes.Find(f => f.Entity.Id == _selectedEncounter.Id);
			StopMatchmaking();
			// Uses the deck-assign delegate from ShowEncounter when there is one; otherwise it
			// opens the PreFight screen with the current selection.
			if (_deckAssign != null)
			{
				StartCoroutine(_deckAssign(fightingNode, _selectedGameEvent));
			}
			else
			{
				MainMenuEventDispatcher.Parameter = new PreFightStateParameters
				{
					Encounter = _selectedEncounter,
					FightingNode = fightingNode,
					GameEvent = _selectedGameEvent
				};
				MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.PreFight);
			}
		}

		public void OnDeckClick()
		{
			// With an intact source link, the source deck is edited instead of the encounter's
			// copy. LoadEncounterView later copies the source changes back if they are still
			// valid.
			bool isEditingSource = _selectedDeck.DeckHasSource && !_selectedDeck.IsSourceLinkBroken;

			Deck deckToEdit = isEditingSource ? _selectedDeck.SourceDeck : _selectedDeck;

			ElligibilityData elligibilityData = _selectedEncounter.Eligibility;
			FightingNode node = _selectedGameEvent.FightingNodes.Find(f => f.Entity.Id == _selectedEncounter.Id);
			if (node != null && node.Eligibility != null)
			{
				elligibilityData = node.Eligibility;
			}

			DeckEditStateParameters deckParams = new DeckEditStateParameters
			{
				Deck = deckToEdit,
				ElligibilityData = elligibilityData,
				CanEditDeck = false,
				CanRename = false,
				SelectOnSave = !isEditingSource || deckToEdit.IsEventDeck,
				ExitOnSelect = true,
				InitialState = DeckEditController.EditState.ViewDeck,
				OnExit = _matchmakingRestart,
				AllowShowAllCards = false
			};

			deckParams.OnSelected = OnDeckSelected;

			// Local function capturing isEditingSource and deckParams. A source edit reloads the
			// panel so LoadEncounterView resyncs the deck; otherwise the edited deck is uploaded
			// for the encounter.
			void OnDeckSelected(bool forTransfer, bool edited)
			{
				if (isEditingSource)
				{
					ShowEncounterAndAssign(_selectedEncounter, _selectedGameEvent);
				}
				else
				{
					// Runs on CoroutineHelper rather than this component, so it is not tied to
					// this object's lifetime.
					CoroutineHelper.Instance.StartCoroutine(OnDeckUpdated(deckParams.Deck, _selectedEncounter));
				}
			}

			// Matchmaking stops while the editor is open; OnExit restarts it through
			// _matchmakingRestart.
			StopMatchmaking();
			MainMenuEventDispatcher.Parameter = deckParams;
			MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckEdit);
		}

		/// <summary>
		/// Queues the same assign request as UpdateDeckAssign and waits for completion. It does not
		/// inspect the result or update the event locally.
		/// </summary>
		static IEnumerator OnDeckUpdated(Deck deck, Encounter encounter)
		{
			IServiceRequestFactory factory = ServiceRequestFactory.CreateFactory(() =>
				EventService.AssignDeckToNode(
					deck,
					encounter.GameEvent.Id,
					encounter.GameEvent.GetDeckAssignNodes(encounter.Id)
				));

			BackendServiceRequestRepo serviceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;

			int result = serviceRequestRepo.QueueBackendServiceRequest(
				"GameEvent_AssignDeck",
				factory,
				new BackendServiceRequestSettings
				{
					AllowCancelOnError = true,
					ShowWaitingPopup = true
				}
				);

			while (!serviceRequestRepo.IsBackendServiceRequestCompleted(result))
			{
				yield return null;
			}
		}

		public void ActivateButton(bool activate)
		{
			// Busy is the inverse of activate. Disabling the buttons also blocks back navigation
			// until they are enabled again.
			_isBusy = !activate;

			_encounterView.PlayButtonFull.interactable = activate;
			_encounterView.PlayButtonMid.interactable = activate;
			_encounterView.PlayButtonLow.interactable = activate;
		}

		public void OnPlayClick()
		{
			// Checks run in order: a planeswalker must be chosen, every deck card must be
			// eligible, then overall deck validity (skipped for Duel Decks), then health. Any
			// failure stops before the game starts.
			if (_selectedEncounter != null && !_isBusy)
			{
				Planeswalker selectedPlaneswalker = _selectedEncounter.SelectedPlaneswalker;

				// Without a planeswalker, play acts like pressing the portrait and goes to deck or
				// planeswalker selection.
				if (selectedPlaneswalker == null)
				{
					OnPlaneswalkerClick();
					return;
				}

				string invalidReasonKey = null;

				// Check current deck is still valid
				bool bDeckValid = true;

				List<CollectionCard> cards = PreFightController.GetCollectionCards(_selectedDeck, true, false);

				if (bDeckValid)
				{
					// First check eligibility of cards in current deck

					// Deck was already validated once, but if deck is not event one and jump to event, it must be refiltered
					List<CollectionCard> elligibleCards =
						DeckEditController.FilterElligibleCollection(cards, _selectedEncounter.Eligibility,
							_selectedEncounter.SelectedPlaneswalker.Data.Mana);

					// The deck counts as eligible only when filtering removes no cards, meaning
					// equal counts before and after.
					if (cards.Count == elligibleCards.Count)
					{
						bDeckValid = true;
					}
					else
					{
						bDeckValid = false;
					}
				}

				if (bDeckValid)
				{
					bool bSkipValidity = false;
					if (IsDuelDecks(SelectedGameEvent))
					{
						bSkipValidity = true;
					}

					// If deck is valid, we do another validation, but we only país the deck cards
					if (!bSkipValidity)
					{
						// A failed validity check keeps the text key for the reason, which
						// InvalidDeck shows through the dispatcher parameter.
						DeckManager.DeckValidity valid = DeckManager.GetDeckValidity(cards, selectedPlaneswalker);

						if (valid != DeckManager.DeckValidity.Valid)
						{
							bDeckValid = false;
							invalidReasonKey = DeckEditState.GetDeckValityTextKey(valid);
						}
					}
				}

				if (bDeckValid)
				{
					ActivateButton(false);
					// Health regeneration is updated right before the check so the prediction is
					// current.
					selectedPlaneswalker.CalculateHpRegenerated();

					if (selectedPlaneswalker.PredictedCurrentHp > 0 || _selectedEncounter.Data.DoNotConsiderPlaneswalker)
					{
						// Below half health the first play triggers a prompt instead of starting.
						// For example, with MaxHp 40 the threshold is (int)20, so hp 19 prompts
						// and hp 20 starts. Encounters marked DoNotConsiderPlaneswalker skip both
						// health checks.
						if (!_selectedEncounter.Data.DoNotConsiderPlaneswalker &&
							!_shownLowHealthPrompt && selectedPlaneswalker.PredictedCurrentHp <
							(int)(0.5f * selectedPlaneswalker.MaxHp))
						{
							MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.LowHealthPromptEvent);
							_shownLowHealthPrompt = true;
						}
						else
						{
							StartCoroutine(DoStartGame());
						}
					}
				}
				else
				{
					// Deck ins't validated, show dialog for invalid deck
					// Show popup with deck edit
					MainMenuEventDispatcher.Parameter = invalidReasonKey;
					MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.InvalidDeck);
				}
			}
		}

		public void OnHealClick()
		{
			// Ignored without a planeswalker. At full health it just reloads the panel with the
			// stored selection and delegate.
			Planeswalker selectedPlaneswalker = _selectedEncounter.SelectedPlaneswalker;

			if (selectedPlaneswalker == null)
			{
				return;
			}

			if (selectedPlaneswalker.PredictedCurrentHp < selectedPlaneswalker.MaxHp)
			{
				StopMatchmaking();
				// Listens for HealthUpdated before asking for regeneration, so the reload in
				// OnDoneHealing happens once healing reports back.
				_progressionEventDispatcher.AddListener(ProgressionEvents.HealthUpdated, OnDoneHealing);
				MainMenuEventDispatcher.Parameter = selectedPlaneswalker;
				MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.RegeneratePlaneswalker);
			}
			else
			{
				ShowEncounter(_selectedEncounter, _selectedFightingNode, _selectedGameEvent, _deckAssign);
			}
		}

		private void OnDoneHealing()
		{
			// Removes itself first, so each heal request leads to exactly one panel reload.
			_progressionEventDispatcher.RemoveListener(ProgressionEvents.HealthUpdated, OnDoneHealing);
			ShowEncounter(_selectedEncounter, _selectedFightingNode, _selectedGameEvent, _deckAssign);
		}

		/// <summary>
		/// Public entry to the same start coroutine used by OnPlayClick.
		/// </summary>
		public void StartEventGame()
		{
			StartCoroutine(DoStartGame());
		}

		private IEnumerator DoStartGame()
		{
			// Busy is set before the one-frame wait so no second click starts another game in
			// between.
			_isBusy = true;
			yield return null;

			if (_selectedGameEvent != null)
			{
				// The rank saved here is what ClaimReward later compares against to decide on the
				// bracket-up popup.
				_selectedGameEvent.RankBeforeEncounter = _selectedGameEvent.Rank;
				ApplicationContextProxy.Encounter = _selectedEncounter;
				MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StartGame);
			}
			else
			{
				// Without a selected event, nothing starts and busy is released.
				_isBusy = false;
			}
		}

		public void InitCompetitionRewardView(GameEvent gameEvent, bool showGuild = false)
		{
			// The personal view uses competition objectives with true and the guild view uses
			// guild ones with false. An empty list hides the bar through its canvas group and
			// layout height.
			var objectives = showGuild ? gameEvent.GetGuildCompetitionObjectives(false) : gameEvent.GetCompetitionObjectives(true);

			if (objectives.Count > 0)
			{
				_competitionBottomView.gameObject.SetActive(true);
				_competitionBottomView.CanvasGroup.alpha = 1;
				_competitionBottomView.CanvasGroup.interactable = true;
				_competitionBottomView.CanvasGroup.blocksRaycasts = true;
				_competitionBottomView.Layout.minHeight = _competitionBottomView.ExpendedSize;

				_competitionBottomView.RankButton.onClick.RemoveAllListeners();
				// The tab is read from the toggles at click time, not when the listener is added.
				// If neither toggle is on, SelectedTab keeps its default.
				_competitionBottomView.RankButton.onClick.AddListener(() =>
				{
					var eventRewardsParameters = new EventRewardsParameters
					{
						GameEvent = gameEvent
					};
					if (_bottomTabsView.PlayerToggle.isOn)
					{
						eventRewardsParameters.SelectedTab = RewardTab.PlayerCompetition;
					}
					else if (_bottomTabsView.GuildToggle.isOn)
					{
						eventRewardsParameters.SelectedTab = RewardTab.CoalitionCompetition;
					}

					ApplicationContextProxy.MainMenuEventDispatcher.Parameter = eventRewardsParameters;
					ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
				});

				if (showGuild)
				{
					// A player without a guild sees the plain rank label.
					if (ApplicationContextProxy.UserProfile.PlayerGuild == null)
					{
						_competitionBottomView.RankText.text = Localization.GetString("Leaderboard_List_Rank");
					}
					else
					{
						_competitionBottomView.RankText.text = string.Format(Localization.GetString("Event_Reward_Rank"), gameEvent.GuildRank);
					}

					EncounterObjective bracketObjective = gameEvent.GetGuildBracket(gameEvent.GuildRank);
					if (bracketObjective == null)
					{
						_competitionBottomView.BracketText.text = string.Empty;
					}
					else
					{
						ObjectiveCondition bracketCondition = bracketObjective.Conditions.Find(c => c.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank);
						// The bracket shows its lower value plus one, then its maximum. For
						// example, Value 10 and Max 50 read "11 - 50".
						_competitionBottomView.BracketText.text = string.Format("{0} - {1}", bracketCondition.Value.Value + 1, bracketCondition.Value.Max);
					}
				}
				else
				{
					// A rank below 1 shows the plain label instead of a number.
					if (gameEvent.Rank < 1)
					{
						_competitionBottomView.RankText.text = Localization.GetString("Leaderboard_List_Rank");
					}
					else
					{
						_competitionBottomView.RankText.text = string.Format(Localization.GetString("Event_Reward_Rank"), gameEvent.Rank);
					}

					EncounterObjective bracketObjective = gameEvent.GetBracket(gameEvent.Rank);
					if (bracketObjective == null)
					{
						_competitionBottomView.BracketText.text = string.Empty;
					}
					else
					{
						ObjectiveCondition bracketCondition = bracketObjective.Conditions.Find(c => c.ObjectiveType == ObjectiveType.LeaderboardRank);
						_competitionBottomView.BracketText.text = string.Format("{0} - {1}", bracketCondition.Value.Value + 1, bracketCondition.Value.Max);
					}
				}
			}
			else
			{
				_competitionBottomView.CanvasGroup.alpha = 0;
				_competitionBottomView.CanvasGroup.interactable = false;
				_competitionBottomView.CanvasGroup.blocksRaycasts = false;
				_competitionBottomView.Layout.minHeight = 0;
				_competitionBottomView.gameObject.SetActive(false);
			}
		}

		public IEnumerator InitProgressionRewardView(GameEvent gameEvent, bool showGuild = false)
		{
			// The tabs stay locked until the animation and claim finish, so switching sides cannot
			// start a second animation midway.
			_bottomTabsView.PlayerToggle.interactable = false;
			_bottomTabsView.GuildToggle.interactable = false;

			var objectives = showGuild ? gameEvent.GetGuildProgressionObjectives(false) : gameEvent.GetProgressionObjectives(true);

			if (objectives.Count > 0)
			{
				_progressionBottomView.gameObject.SetActive(true);
				_progressionBottomView.CanvasGroup.alpha = 1;
				_progressionBottomView.CanvasGroup.interactable = true;
				_progressionBottomView.CanvasGroup.blocksRaycasts = true;
				_progressionBottomView.Layout.minHeight = _progressionBottomView.ExpendedSize;
				// The display starts at the score before this session's gain; the animation below
				// then counts the gain in.
				_progressionBottomView.TotalPoint.text = (gameEvent.Score - gameEvent.ScoreGain).ToString(CultureInfo.InvariantCulture);

				// Sort objectives by lowest objective condition first
				objectives.Sort((x, y) =>
				{
					ObjectiveCondition conditionX = x.Conditions.Find(c => c.ObjectiveType == ObjectiveType.EventScore);
					ObjectiveCondition conditionY = y.Conditions.Find(c => c.ObjectiveType == ObjectiveType.EventScore);
					return conditionX.Value.Value.CompareTo(
						conditionY.Value.Value);
				});

				RefreshView(gameEvent, objectives);

				yield return new WaitForSeconds(_initDelay);

				if (gameEvent.ScoreGain > 0)
				{
					// The format shows an explicit sign. A gain of 300 displays "+300".
					_progressionBottomView.ScoreGain.text = Mathf.RoundToInt(gameEvent.ScoreGain).ToString("+#;-#;0");
					_progressionBottomView.ScoreGain.gameObject.SetActive(true);
					_progressionBottomView.ProgressionAnim.SetTrigger("In");

					// Takes the "Progress" input lock only if it is not already held, and releases
					// it after the loop.
					if (!UGUIUtility.IsInputLocked("Progress"))
					{
						UGUIUtility.InputLock("Progress");
					}

					float fMaxScoreGain = gameEvent.ScoreGain;
					float fMinScoreGain = 0;
					float t = 0;
					
					// ScoreGain on the event is lowered from its start value to 0 over
					// _xpLoopTotalTime, so the displayed Score minus ScoreGain climbs to Score.
					// MoveTowards caps t at the total, which ends the loop. For example, with a
					// 300 gain over 1.5 s, 150 remains after 0.75 s.
					while (t < _xpLoopTotalTime)
					{
						yield return null;

						gameEvent.ScoreGain = Mathf.Lerp(fMaxScoreGain, fMinScoreGain, t / _xpLoopTotalTime);
						
						RefreshView(gameEvent, objectives);

						t = Mathf.MoveTowards(t, _xpLoopTotalTime, Time.deltaTime);
					}

					// The gain is left at zero on the event, so a later redraw shows no animation.
					gameEvent.ScoreGain = fMinScoreGain;
					_progressionBottomView.ProgressionAnim.SetTrigger("Out");

					UGUIUtility.InputUnlock("Progress");
				}
				else
				{
					_progressionBottomView.ScoreGain.gameObject.SetActive(false);
				}

				_progressionBottomView.ShowRewardButton.onClick.RemoveAllListeners();
				_progressionBottomView.ShowRewardButton.onClick.AddListener(() =>
				{
					var eventRewardsParameters = new EventRewardsParameters
					{
						GameEvent = gameEvent,
						SelectedTab = RewardTab.PlayerProgression
					};
					ApplicationContextProxy.MainMenuEventDispatcher.Parameter = eventRewardsParameters;
					ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.EventRewards);
				});
			}
			else
			{
				_progressionBottomView.CanvasGroup.alpha = 0;
				_progressionBottomView.CanvasGroup.interactable = false;
				_progressionBottomView.CanvasGroup.blocksRaycasts = false;
				_progressionBottomView.Layout.minHeight = 0;
				_progressionBottomView.gameObject.SetActive(false);
			}

			// The claim runs only after the animation. Tabs and AnimatingRewards are released once
			// it returns.
			yield return StartCoroutine(ClaimReward(gameEvent));

			_bottomTabsView.PlayerToggle.interactable = true;
			_bottomTabsView.GuildToggle.interactable = true;
			AnimatingRewards = false;

			// If there is page left to display, ask user if he wish to see them.
			UGUIConvertDuplicatesView pConvertView = GetComponent<UGUIConvertDuplicatesView>();
			if (pConvertView != null)
			{
				GameUtility.CheckDuplicates(pConvertView);
			}
		}

		/// <summary>
		/// Draws the next-reward bar from objectives sorted by threshold, which must not be empty.
		/// The bar fills from the previous threshold (0 for the first) to the first unreached one.
		/// For example, thresholds 100, 250, 500 with displayed score 180, where Check passes 100
		/// but not 250, give (180 - 100) / (250 - 100) = 0.53.
		/// </summary>
		void RefreshView(GameEvent gameEvent, List<EncounterObjective> objectives)
		{
			EncounterObjective nextReward = null;
			EncounterObjective previousReward = null;
			for (int i = 0; i < objectives.Count; i++)
			{
				ObjectiveCondition condition = objectives[i].Conditions.Find(c => c.ObjectiveType == ObjectiveType.EventScore);

				// Check is given the displayed score, Score minus the rounded remaining gain, so
				// the target moves as the animation counts up.
				if (!condition.Value.Check(
							gameEvent.Score - Mathf.RoundToInt(gameEvent.ScoreGain)))
				{
					nextReward = objectives[i];
					if (i > 0)
					{
						previousReward = objectives[i - 1];
					}

					break;
				}
			}

			// If not reward associated with the ProgressionEvent, then player is max level.
			if (nextReward == null)
			{
				// When every threshold passes, the last objective is shown and the bar is marked
				// complete.
				nextReward = objectives[objectives.Count - 1];
				_progressionBottomView.SetComplete(true);
			}
			else
			{
				_progressionBottomView.SetComplete(false);
			}

			int rewardObjective = nextReward.Conditions.Find(c => c.ObjectiveType == ObjectiveType.EventScore).Value.Value;
			int precenteRewardObjective = 0;
			if (previousReward != null)
			{
				precenteRewardObjective =
					previousReward.Conditions.Find(c => c.ObjectiveType == ObjectiveType.EventScore).Value.Value;
			}

			float objectiveDelta = rewardObjective - precenteRewardObjective;
			float scoreDelta = (gameEvent.Score - gameEvent.ScoreGain) - precenteRewardObjective;
			float currentPointPercent = scoreDelta / objectiveDelta;

			_progressionBottomView.SliderToNextReward.normalizedValue = currentPointPercent;
			_progressionBottomView.NextScore.text = rewardObjective.ToString();
			_progressionBottomView.TotalPoint.text = string.Format("{0}/{1}", Mathf.RoundToInt(gameEvent.Score - gameEvent.ScoreGain), rewardObjective);

			// Only the first reward entry decides the icon and text.
			RewardsData reward = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEventReward(nextReward.RewardRef);

			// Setup icons based on the reward type.
			_progressionBottomView.NextRewardIconRaw.gameObject.SetActive(false);
			_progressionBottomView.NextRewardIcon.gameObject.SetActive(true);
			_progressionBottomView.NextRewardBoosterIcon.gameObject.SetActive(false);
			_progressionBottomView.NextRewardIcon.uvRect = new Rect(0f, 0f, 1f, 1f);

			switch (reward.Rewards[0].RewardType)
			{
				// If the reward type is some currency.
				case RewardType.CurrencySoft:
				case RewardType.CurrencyHard:
				case RewardType.CurrencyElite:
					// Set the icon uvRect.
					_progressionBottomView.NextRewardIcon.texture = IconFactory.Instance.GetRawRewardIcon(reward.Rewards[0].RewardType, out Rect uvRect);
					_progressionBottomView.NextRewardIcon.uvRect = uvRect;
					// Set the reward text to the amount.
					_progressionBottomView.NextRewardText.text = reward.Rewards[0].Amount.ToString();
					break;

				// If the reward type is a product.
				case RewardType.ClaimableReward:
					Entity productEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IProductDatabase>().GetProduct(reward.Rewards[0].ProductId);
					ProductStoreData productStoreData = productEntity.GetComponent<ProductStoreData>();

					// Products with a booster background draw a background plus a colored middle
					// icon; others use the product banner.
					if (!string.IsNullOrEmpty(productStoreData.BoosterBackground))
					{
						ArtManager.RequestRawImageSprite(productStoreData.BoosterBackground, _progressionBottomView.NextRewardIcon, Constants.kBoosterIngredientsSubPath + productStoreData.BoosterBackground);
						ArtManager.RequestRawImageSprite(
							productStoreData.IconMiddle,
							_progressionBottomView.NextRewardBoosterIcon,
							Constants.kBoosterIngredientsSubPath + productStoreData.IconMiddle,
							IconFactory.Instance.GetBoosterColor(productStoreData.VaultType));
						_progressionBottomView.NextRewardBoosterIcon.gameObject.SetActive(true);
					}
					else
					{
						ArtManager.RequestRawImageSprite(productStoreData.ProductBanner, _progressionBottomView.NextRewardIcon, Constants.kBackgroundSubPath + productStoreData.ProductBanner);
					}
					_progressionBottomView.NextRewardText.text = productStoreData.GetLocalizedName();
					break;

				// If the reward type is a box.
				case RewardType.BoxProduct:
					Entity boxEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>().GetBox(reward.Rewards[0].ProductId);
					if (boxEntity != null)
					{
						BoxProductData boxProductData = boxEntity.GetComponent<BoxProductData>();
						// Box rewards use the background of the box's first booster. If a lookup
						// fails, the icon and text keep their earlier values.
						if (boxProductData != null && boxProductData.Boosters.Count > 0 && boxProductData.Boosters[0] != null)
						{
							Entity boosterEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>().GetBooster(boxProductData.Boosters[0]);
							if (boosterEntity != null)
							{
								BoosterProductData boosterProductData = boosterEntity.GetComponent<BoosterProductData>();
								ArtManager.RequestRawImageSprite(boosterProductData.Background, _progressionBottomView.NextRewardIcon, Constants.kBackgroundSubPath + boosterProductData.Background);
								_progressionBottomView.NextRewardText.text = string.Empty;
							}
						}
					}
					break;

				// If the reward type is a unique card.
				case RewardType.UniqueCard:
					// Unique cards show their art in the raw icon in place of the regular one,
					// with the localized card title.
					Entity cardEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCard(reward.Rewards[0].ProductId);
					CardArtData cardArtData = cardEntity.GetComponent<CardArtData>();
					CardData cardData = cardEntity.GetComponent<CardData>();
					string artPath = ArtManager.GetCardArtPath(cardData, cardArtData);
					string artId = cardArtData.ArtId;
					ArtManager.RequestRawImageSprite(artId, _progressionBottomView.NextRewardIconRaw, artPath);
					_progressionBottomView.NextRewardIconRaw.gameObject.SetActive(true);
					_progressionBottomView.NextRewardIcon.gameObject.SetActive(false);
					_progressionBottomView.NextRewardText.text = DescriptionGenerator.GetTitleLocalized(cardData);
					break;
			}
		}
		/// <summary>
		/// Puts the chapter list in one of its states: join (free or paid), prepare (joined, not
		/// started) or inaccessible. It also hides both reward bars through alpha until the event
		/// is joined and started.
		/// </summary>
		public void InitBottomView(GameEvent gameEvent)
		{
			// Check if we have already clicked join.
			bool isJoined = ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent);

			// Can we join if not joined.
			bool canJoin = !isJoined && gameEvent.AreConditionMet();

			// Show appropriate join button.
			_chapterListView.JoinButton.gameObject.SetActive(canJoin && !gameEvent.PayToJoin);
			// Free and paid join buttons are mutually exclusive, driven by PayToJoin.
			_chapterListView.JoinCostButton.gameObject.SetActive(canJoin && gameEvent.PayToJoin);

			// Set the amount that the event costs if join is via currency.
			_chapterListView.JoinCostAmount.text = gameEvent.Cost.ToString();

			// Set the icon and the kind of currency associated with cost of joining.
			switch (gameEvent.CostCurrency)
			{
				// An unknown currency string leaves the cost icon unchanged.
				case "softCurrency":
					_chapterListView.JoinCostCurrency.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Soft);
					break;
				case "hardCurrency":
					_chapterListView.JoinCostCurrency.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Hard);
					break;
				case "eliteCurrency":
					_chapterListView.JoinCostCurrency.sprite = IconFactory.Instance.GetCurrencyIcon(CurrencyType.Elite);
					break;
			}

			// Show the prepare button if joined but not yet staredt and hide obejctives.
			bool showPrepareButton = isJoined && !gameEvent.IsStarted();
			_chapterListView.JoinedButton.gameObject.SetActive(showPrepareButton);

			// Handle unaccessible/unavailable events.
			bool isUnaccessible = !isJoined && !gameEvent.AreConditionMet();
			_chapterListView.UnaccessibleButton.gameObject.SetActive(isUnaccessible);

			// Hide prsitribution and progression bars until event is ongoing.
			if (canJoin || showPrepareButton || isUnaccessible)
			{
				_competitionBottomView.CanvasGroup.alpha = 0;
				_progressionBottomView.CanvasGroup.alpha = 0;
			}
			else
			{
				_competitionBottomView.CanvasGroup.alpha = 1;
				_progressionBottomView.CanvasGroup.alpha = 1;
			}

			// Unacessible button.
			_chapterListView.UnaccessibleButton.onClick.RemoveAllListeners();
			// The inaccessible button opens the event rules.
			_chapterListView.UnaccessibleButton.onClick.AddListener(() => EventListController.OpenRules(gameEvent));

			// Show appropriate join button.
			if (!isJoined)
			{
				if (gameEvent.PayToJoin)
				{
					_chapterListView.JoinCostButton.onClick.RemoveAllListeners();
					_chapterListView.JoinCostButton.onClick.AddListener(() => EventListController.JoinEvent(gameEvent));
				}
				else
				{
					_chapterListView.JoinButton.onClick.RemoveAllListeners();
					_chapterListView.JoinButton.onClick.AddListener(() => EventListController.JoinEvent(gameEvent));
				}
			}
		}

		/// <summary>
		/// Builds one chapter view per chapter under the carousel's hidden root, tracks them for
		/// ClearViews, and hands them all to the carousel in order.
		/// </summary>
		public void ShowChapterList(GameEvent gameEvent)
		{
			for (int i = 0; i < gameEvent.Chapters.Count; i++)
			{
				GameObject currentChapterView = EventUIFactory.Instance.CreateChapterView();
				currentChapterView.transform.SetParent(_chapterCarouselView.HiddenRoot, false);
				_chapterViews.Add(currentChapterView);

				EventChapterView chapterView = currentChapterView.GetComponent<EventChapterView>();
				CreateEncounterList(chapterView, gameEvent.Chapters[i], gameEvent, gameEvent.Chapters.Count == 1);
			}
			_chapterCarouselView.Show(_chapterViews);
		}

		public void OnBackFromChapterList()
		{
			// Ignored while busy. Clearing _selectedGameEvent also stops Update's timer and node
			// refresh.
			if (!_isBusy)
			{
				_chapterListView.JoinButton.onClick.RemoveAllListeners();
				_chapterListView.JoinCostButton.onClick.RemoveAllListeners();
				_selectedGameEvent = null;
				_eventInfoView.BackButton.onClick.RemoveAllListeners();
				_eventInfoView.MoveOut.PlayGroup();
				TransitionController.GoToTab((int) EventTransitionController.EventTransitionGameObject.Home, false);
				_eventInfoView.BackButton.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Both toggles route here. The side is read from GuildToggle each time, and both bars are
		/// rebuilt, including a new progression animation and claim pass.
		/// </summary>
		private void OnBottomTabChanged(bool value)
		{
			StartCoroutine(InitProgressionRewardView(_selectedGameEvent, _bottomTabsView.GuildToggle.isOn));
			InitCompetitionRewardView(_selectedGameEvent, _bottomTabsView.GuildToggle.isOn);
		}

		/// <summary>
		/// Opens the Duel Decks team popup titled with the selected event's name. It returns the
		/// view, which is null when none is assigned.
		/// </summary>
		public EventDuelDecksTeamPopupView ShowDuelDeckPopup()
		{
			EventDuelDecksTeamPopupView pView = m_pDuelDecksTeamPopupView;
			if (pView != null)
			{
				pView.gameObject.SetActive(true);
				pView.SetOnClose(OnCloseDuelDeckTeam);
				pView.SetTitle(string.Format(Localization.GetString("Global_Event_K_Popup_Title"), Localization.GetString(_selectedGameEvent.Name)));
			}
			return pView;
		}

		public void OnCloseDuelDeckTeam()
		{
			if (m_pDuelDecksTeamPopupView != null)
			{
				m_pDuelDecksTeamPopupView.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Cleared by WaitPreloadAssets and set by PreloadTextures; it is how the waiting coroutine
		/// learns loading ended.
		/// </summary>
		bool m_bLoadedTextures;

		/// <summary>
		/// Requests every texture, then waits until all are done or the 10-second real-time
		/// cooldown runs out. It sets the flag either way, so loading never waits past the timeout.
		/// </summary>
		IEnumerator PreloadTextures(List<TextureInfo> lAssetsToLoad)
		{
			RealTimeCooldown pRealTimeCooldown = new RealTimeCooldown(10.0f);
			List<ArtManager.Texture2DRequest> lRequests = new List<ArtManager.Texture2DRequest>();

			foreach (TextureInfo tInfo in lAssetsToLoad)
			{
				string sAssedId = tInfo.m_sAssetId;
				string sBundleName = tInfo.m_sBundleName;

				// Pass true because the texture may contain instantiable material, which are cleared when the bundle is deleted.
				ArtManager.Texture2DRequest hRequest = new ArtManager.Texture2DRequest(sAssedId, sBundleName, true);
				lRequests.Add(hRequest);
			}

			while (!IsAssetLoadFinished(lRequests))
			{
				yield return null;

				if (!pRealTimeCooldown.IsInCooldown())
				{
					break;
				}
			}

			m_bLoadedTextures = true;
		}

		/// <summary>
		/// Asset id and bundle path for one texture to preload.
		/// </summary>
		public class TextureInfo
		{
			public string m_sAssetId;
			public string m_sBundleName;

			public TextureInfo(string sAssetId, string sBundleName)
			{
				m_sAssetId = sAssetId;
				m_sBundleName = sBundleName;
			}
		}

		/// <summary>
		/// Only DuelDecks events preload anything. For each encounter with an auto-assigned
		/// planeswalker it adds three art textures, then adds the event background. Other events
		/// get an empty list.
		/// </summary>
		List<TextureInfo> GetPreloadAssetList(GameEvent gameEvent)
		{
			List<TextureInfo> lPreloadAssets = new List<TextureInfo>();

			if (gameEvent.DisplayData.Type == GameEventDisplayType.DuelDecks)
			{
				foreach (Encounter pEncounter in gameEvent.Encounters)
				{
					Planeswalker pPlaneswalker = EventDuelDecksNodeController.GetAutoAssignPlaneswalker(pEncounter);
					if (pPlaneswalker != null)
					{
						string sSeries = pPlaneswalker.Data.Series.ToString();
						string[] lObjects = { pPlaneswalker.Data.ArtGameScene, pPlaneswalker.Data.ArtMenu, pPlaneswalker.Data.Art.ArtId + "_alpha" };
						foreach (string sObject in lObjects)
						{
							string sBundleName = ArtManager.GetCardArtPath(sSeries, sObject);
							lPreloadAssets.Add(new TextureInfo(sObject, sBundleName));
						}
					}
				}

				string sBackgroundName = gameEvent.Background;
				string sPath = Constants.kBackgroundSubPath + sBackgroundName;
				lPreloadAssets.Add(new TextureInfo(sBackgroundName, sPath));
			}

			return lPreloadAssets;
		}

		/// <summary>
		/// With nothing to load it returns at once. Otherwise it hands the PreloadTextures
		/// enumerator to the ShowLoading event as its parameter, rather than starting it here, and
		/// polls until the flag is set.
		/// </summary>
		IEnumerator WaitPreloadAssets(GameEvent gameEvent)
		{
			List<TextureInfo> lAssetsToLoad = GetPreloadAssetList(gameEvent);

			if (lAssetsToLoad.Count > 0)
			{
				m_bLoadedTextures = false;

				ApplicationContextProxy.MainMenuEventDispatcher.Parameter = PreloadTextures(lAssetsToLoad);
				ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.ShowLoading);

				while (!m_bLoadedTextures)
				{
					yield return null;
				}
			}
			yield break;
		}

		/// <summary>
		/// Returns false at the first unfinished request. An empty list counts as finished.
		/// </summary>
		bool IsAssetLoadFinished(List<ArtManager.Texture2DRequest> lRequests)
		{
			bool bIsLoadFinished = true;

			foreach (ArtManager.Texture2DRequest pRequest in lRequests)
			{
				if (!pRequest.IsDone)
				{
					bIsLoadFinished = false;
					break;
				}
			}

			return bIsLoadFinished;
		}
	}
}
