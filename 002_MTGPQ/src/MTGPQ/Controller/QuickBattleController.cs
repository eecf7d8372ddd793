/*
 * Drives the quick battle screen. Start wires the buttons and dispatcher listeners, finds the
 * joined event that is a quick battle, and fills in the title, colors, timer, reward and stats; if
 * there is no such event it shows the no-battle panel instead. Update refreshes the level, health
 * and potion text every frame and shows one of three play buttons, or the heal button, according
 * to health. A play click shows the low-health prompt once, then starts matchmaking; if no match
 * is found, a generated bot is used instead, and either opponent becomes the encounter before
 * StartGame fires. ActivateButton and _isBusy block input while a request runs.
 */
using System.Collections;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Service;
using MTGPQ.Model;
using UnityEngine;
using UnityEngine.Events;
using Lorrorio.Localization;
using Lorrorio.Core;
using System;
using System.Linq;
using MTGPQ.View;

namespace MTGPQ.Controller
{
    public class QuickBattleController : MonoBehaviour
    {
        /// <summary>
        /// Backend error code that the request settings treat as success; on it StartMatchMaking
        /// builds a bot opponent.
        /// </summary>
        private const int kNoMatchFoundErrorCode = 539;
        /// <summary>
        /// Backend error code that sends the player back to story mode.
        /// </summary>
        private const int kNoQuickBattleEvent = 406;

        public IStoryModeEventDispatcher EventDispatcher { get; set; }
        public MainMenuEventDispatcher MainMenuEventDispatcher { get; set; }

        public QuickBattleView View { get; set; }
        public EventStatsView QuickBattleStatsView { get; set; }

        /// <summary>
        /// Set in Start only when a joined event passes IsQuickBattle; it stays null otherwise, yet
        /// StartMatchMaking reads its Id.
        /// </summary>
        private GameEvent _quickBattleEvent;

        public GameEvent QuickBattleEvent { get { return _quickBattleEvent; } }

        /// <summary>
        /// Keeps the low-health prompt to one showing for each instance of the component; after
        /// that, play clicks go straight to StartPvp.
        /// </summary>
        private bool _shownLowHealthPrompt;
        /// <summary>
        /// True while ActivateButton(false) is in effect, so OnPlayClick returns early and repeated
        /// clicks cannot queue a second match request.
        /// </summary>
        private bool _isBusy;

        private void Start()
        {
            EventDispatcher.OnSelectPlaneswalkerEvent.AddListener(OnSelectPlaneswalker);
            View.PlaneswalkerButton.onClick.AddListener(OnPlaneswalkerClick);

            View.PlayButton.onClick.AddListener(OnPlayClick);
            View.PlayButtonMedium.onClick.AddListener(OnPlayClick);
            View.PlayButtonLow.onClick.AddListener(OnPlayClick);

            // Draws the current planeswalker's colors and art at start, without waiting for a
            // selection event.
            OnSelectPlaneswalker(ApplicationContextProxy.UserProfile.CurrentPlaneswalker);

            View.HealButton.onClick.AddListener(OnHealClick);
            View.HealButtonSmall.onClick.AddListener(OnHealClick);

            View.NoQuickBattle.SetActive(false);
            // A null or empty joined list shows the no-battle panel and skips all event setup,
            // leaving _quickBattleEvent null and the timer unstarted.
            if (ApplicationContextProxy.UserProfile.JoinedEvents == null || ApplicationContextProxy.UserProfile.JoinedEvents.Count == 0)
            {
                View.NoQuickBattle.SetActive(true);
                return;
            }

            _quickBattleEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find((GameEvent ev) => ev.IsQuickBattle());
            if (_quickBattleEvent == null)
            {
                View.NoQuickBattle.SetActive(true);
                return;
            }

            // Without leaderboard data the title falls back to a fixed string, but the timer and
            // stats below still run.
            if (_quickBattleEvent.LeaderboardData != null)
            {
                View.Title.text = Localization.GetString(_quickBattleEvent.LeaderboardData.Title);

                var bgName = _quickBattleEvent.LeaderboardData.Background;
                StartCoroutine(ArtManager.SetImageTexture(bgName, View.Background, Constants.kBackgroundSubPath + bgName));

                var leaderboardColor = _quickBattleEvent.LeaderboardData.Color.ToColor();
                foreach (var rawImage in View.ImageToColor)
                {
                    rawImage.color = leaderboardColor;
                }

                View.EventExpired.SetActive(_quickBattleEvent.IsRoomExpired);
                View.OnGoingEvent.SetActive(!_quickBattleEvent.IsRoomExpired);
                if (!_quickBattleEvent.IsRoomExpired)
                {
                    foreach (var playButtonText in View.PlayButtonTexts)
                    {
                        playButtonText.text = Localization.GetString("General_EnterBattle");
                    }

                    // A reward preview appears only for a positive score, using the rank as
                    // stored.
                    if (_quickBattleEvent.Score > 0) View.CurrentReward.SetReward(_quickBattleEvent.GetRewardAtRank(_quickBattleEvent.Rank));
                }
                else
                {
                    foreach (var playButtonText in View.PlayButtonTexts)
                    {
                        playButtonText.text = Localization.GetString("QuickBattle_StartNextRound");
                    }
                }
            }
            else
            {
                View.Title.text = "Unknown event";
            }

            View.Timer.StartTimer(_quickBattleEvent);

            ShowStats(_quickBattleEvent);
        }

        private void ShowStats(GameEvent gameEvent)
        {
            QuickBattleStatsView.SetWinLoss(gameEvent.Win, gameEvent.Loss);
            QuickBattleStatsView.SetWinStreak(gameEvent.WinStreak);

            // Rank is displayed one-based: a stored Rank of 0 in a 20-player room reads as rank 1
            // followed by "/20".
            View.Rank.text = string.Format(Localization.GetString("Play_Story_QuickBattle_Rank"), gameEvent.Rank + 1) + "/" + gameEvent.NumberOfPLayerInRoom;
            View.FinishedRank.text = string.Format(Localization.GetString("QuickBattle_FinishedRank"), gameEvent.Rank + 1);
        }

        private void Update()
        {
            var planeswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;

            var levelText = string.Format(Localization.GetString(Constants.kLocGeneralLevelKey), planeswalker.Level);
            View.LevelText.text = levelText;
            // Health below maximum is wrapped in a rich-text red tag, so 30 of 60 shows the 30 in
            // red; at full health it is plain.
            View.HealthText.text = string.Format(planeswalker.PredictedCurrentHp < planeswalker.MaxHp ? "<color=red>{0}</color>/{1}" : "{0}/{1}", planeswalker.PredictedCurrentHp, planeswalker.MaxHp);
            View.PotionCountText.text = string.Format("x{0}", ApplicationContextProxy.UserProfile.PotionsRemaining);

            // The health bands use thresholds truncated to int. With MaxHp 25, half is (int)12.5 =
            // 12 and a tenth is (int)2.5 = 2, so health 12–25 shows the normal play button, 3–11
            // the medium one, 1–2 the low one, and 0 or below only the heal button.
            if (planeswalker.PredictedCurrentHp >= (int)(0.5f * planeswalker.MaxHp))
            {
                View.PlayButton.gameObject.SetActive(true);
                View.PlayButtonMedium.gameObject.SetActive(false);
                View.PlayButtonLow.gameObject.SetActive(false);
                View.HealButton.gameObject.SetActive(false);
            }
            else if (planeswalker.PredictedCurrentHp > (int)(0.1f * planeswalker.MaxHp))
            {
                View.PlayButton.gameObject.SetActive(false);
                View.PlayButtonMedium.gameObject.SetActive(true);
                View.PlayButtonLow.gameObject.SetActive(false);
                View.HealButton.gameObject.SetActive(false);
            }
            else if (planeswalker.PredictedCurrentHp > 0)
            {
                View.PlayButton.gameObject.SetActive(false);
                View.PlayButtonMedium.gameObject.SetActive(false);
                View.PlayButtonLow.gameObject.SetActive(true);
                View.HealButton.gameObject.SetActive(false);
            }
            else
            {
                View.PlayButton.gameObject.SetActive(false);
                View.PlayButtonMedium.gameObject.SetActive(false);
                View.PlayButtonLow.gameObject.SetActive(false);
                View.HealButton.gameObject.SetActive(true);
            }

            // The small heal button shows only when health is below maximum and still above zero;
            // at zero the large heal button chosen above takes its place.
            if (planeswalker.PredictedCurrentHp < planeswalker.MaxHp)
            {
                if (View.HealButtonSmall != null)
                {
                    View.HealButtonSmall.gameObject.SetActive(planeswalker.PredictedCurrentHp > 0);
                    View.HealButtonTextSmall.text = string.Format("x{0}", ApplicationContextProxy.UserProfile.PotionsRemaining);
                }
            }
            else
            {
                if (View.HealButtonSmall != null)
                {
                    View.HealButtonSmall.gameObject.SetActive(false);
                }  
            }
        }


        private void OnDestroy()
        {
            // Removes exactly the listeners Start added, so a destroyed screen is not called back
            // by the dispatcher or the buttons.
            EventDispatcher.OnSelectPlaneswalkerEvent.RemoveListener(OnSelectPlaneswalker);
            View.PlaneswalkerButton.onClick.RemoveListener(OnPlaneswalkerClick);
            View.PlayButton.onClick.RemoveListener(OnPlayClick);
            View.PlayButtonMedium.onClick.RemoveListener(OnPlayClick);
            View.PlayButtonLow.onClick.RemoveListener(OnPlayClick);
            View.HealButton.onClick.RemoveListener(OnHealClick);
            View.HealButtonSmall.onClick.RemoveListener(OnHealClick);
        }

        private void OnPlaneswalkerClick()
        {
            EventDispatcher.OnShowPlaneswalkerEvent.Invoke();
        }

        private void OnSelectPlaneswalker(Planeswalker planeswalker)
        {
            // GetComponentsInChildren(true) also returns the container itself and inactive
            // children, so the container is skipped; DestroyImmediate clears the old swatches
            // before new ones are added in the same call.
            foreach (var transform in View.PlaneswalkerColorContainer.transform.GetComponentsInChildren<Transform>(true))
            {
                if (transform != View.PlaneswalkerColorContainer.transform)
                {
                    DestroyImmediate(transform.gameObject);
                }
            }

            var mana = planeswalker.Data.Mana;
            // One swatch is created for each color returned, in the order given.
            var cardManaColors = ManaUtilities.GetCardColors(mana);

            foreach (var cardColor in cardManaColors)
            {
                InstantiateMana(cardColor);
            }

            StartCoroutine(ArtManager.SetImageTexture(planeswalker.ArtMenu, View.PlaneswalkerImage, ArtManager.GetPlaneswalkerArtPath(planeswalker.Data.Series, planeswalker.ArtMenu)));
        }

        private void InstantiateMana(Color manaColor)
        {
            var manaGO = Instantiate(View.PlaneswalkerColorPrefab);

            manaGO.GetComponent<UGUIDeckColorView>().SetDeckColor(manaColor);

            var rectTransform = manaGO.GetComponent<RectTransform>();
            // SetParent keeps the world transform by default, so the scale is reset to one and z
            // to zero to keep the swatch at unit size in the container's plane.
            rectTransform.SetParent(View.PlaneswalkerColorContainer.transform);
            rectTransform.localScale = Vector3.one;
            rectTransform.anchoredPosition3D = new Vector3(rectTransform.anchoredPosition3D.x, rectTransform.anchoredPosition3D.y, 0);
        }

        /// <summary>
        /// Toggles all six buttons and the busy flag together; StartMatchMaking calls this with
        /// true again only on an unhandled error.
        /// </summary>
        public void ActivateButton(bool active)
        {
            _isBusy = !active;
            View.PlayButton.interactable = active;
            View.PlayButtonMedium.interactable = active;
            View.PlayButtonLow.interactable = active;
            View.HealButton.interactable = active;
            View.HealButtonSmall.interactable = active;
            View.PlaneswalkerButton.interactable = active;
        }

        private void OnPlayClick()
        {
            if (_isBusy)
                return;

            ActivateButton(false);
            if (ApplicationContextProxy.UserProfile.CurrentPlaneswalker.PredictedCurrentHp > 0)
            {
                // Uses a strict comparison against the truncated half: with MaxHp 25 the threshold
                // is 12, so health 11 shows the prompt and 12 goes to StartPvp.
                if (!_shownLowHealthPrompt && ApplicationContextProxy.UserProfile.CurrentPlaneswalker.PredictedCurrentHp < (int)(0.5f * ApplicationContextProxy.UserProfile.CurrentPlaneswalker.MaxHp))
                {
                    MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.LowHealthPromptPvP);
                    _shownLowHealthPrompt = true;
                }
                else
                {
                    StartPvp();
                }
            }
        }

        /// <summary>
        /// Records PvP as the last game mode, then runs matchmaking as a coroutine.
        /// </summary>
        public void StartPvp()
        {
            SingletonBehaviour<MixpanelManager>.Instance.LastGameMode = MixpanelManager.GameMode.PVP;
            StartCoroutine(StartMatchMaking());
        }

        private IEnumerator StartMatchMaking()
        {
            // Waits one frame before fetching the service and queuing the request.
            yield return null;

            IPvpService service = ApplicationContextProxy.ServiceLocator.Get<IPvpService>();

            BackendServiceRequestRepo backendServiceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
            IServiceRequestFactory factory = service.GetOpponentFactory(_quickBattleEvent.Id);

            // The request shows a waiting popup, allows cancel on error, and treats code 539 as
            // success; the loop below polls once per frame until it completes.
            int requestId = backendServiceRequestRepo.QueueBackendServiceRequest(Localization.GetString("Service_Pvp_GetMatch"), factory, new BackendServiceRequestSettings(true, false, -1, null, false, false) { AllowCancelOnError = true, ShowWaitingPopup = true, TreatErrorAsSuccess = kNoMatchFoundErrorCode });
            while (!backendServiceRequestRepo.IsBackendServiceRequestCompleted(requestId))
            {
                yield return null;
            }

            // Four outcomes: success uses the returned opponent, 539 builds a bot, 406 goes to
            // story mode, and any other error re-enables the buttons.
            if (backendServiceRequestRepo.IsBackendServiceRequestSuccessful(requestId))
            {
                PlayerInfo opponent = backendServiceRequestRepo.GetBackendServiceRequestPayload<PlayerInfo>(requestId);
                ApplicationContextProxy.Encounter = CreateEventEncounter(opponent, _quickBattleEvent);

                MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StartGame);
            }
            else if (backendServiceRequestRepo.GetBackendServiceRequestErrorCode(requestId) == kNoMatchFoundErrorCode)
            {
                int playerLevel = ApplicationContextProxy.UserProfile.CurrentPlaneswalker.Level;
                // The bot draws from the full card and planeswalker lists, uses parameters for the
                // player's level, and is limited to the Origins series.
                var botGenerator = new BotGenerator
                {
                    cardEntities = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().GetCards().ToList(),
                    parameterData = ApplicationContextProxy.StaticDatabaseLocator.Get<IBotParameterDatabase>().GetGameBotParameterByPlayerLevel(playerLevel),
                    planeswalkerEntities = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalkers().ToList(),
                    series = new System.Collections.Generic.List<SeriesType>
                    {
                        SeriesType.Origins
                    }
                };

                // A bot level is chosen relative to the player's level and converted to total
                // experience, which CreateBot takes as input.
                int botExperience = ApplicationContextProxy.StaticDatabaseLocator.Get<ILevelProgressionDatabase>().GetTotalExperienceForLevel(string.Empty, botGenerator.CreateRandomPlaneswalkerLevel(playerLevel));

                var opponent = botGenerator.CreateBot(botExperience);
                ApplicationContextProxy.Encounter = CreateEventEncounter(opponent, _quickBattleEvent);

                MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StartGame);
            }
            else if (backendServiceRequestRepo.GetBackendServiceRequestErrorCode(requestId) == kNoQuickBattleEvent)
            {
                MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.StoryMode);
            }
            else
            {
                ActivateButton(true);
            }
        }

        private Entity PickRandomEnvironment()
        {
            var environments = ApplicationContextProxy.StaticDatabaseLocator.Get<IEnvironmentDatabase>().GetEnvironments();
            // Random.Range with int bounds excludes the maximum, so the index falls in 0 to
            // Count-1.
            return environments[UnityEngine.Random.Range(0, environments.Count)];
        }

        private Encounter CreateEventEncounter(PlayerInfo opponent, GameEvent gameEvent)
        {
            // Each encounter gets a fresh Guid entity with empty unlock, objective, rule and
            // tutorial lists; it starts unlocked and not completed.
            var encounterEntity = new Entity(Guid.NewGuid());
            var encounterData = encounterEntity.AddComponent<EncounterData>();
            encounterData.DefaultUnlocked = true;
            encounterData.EncounterUnlocks = new System.Collections.Generic.List<EncounterUnlock>();
            encounterData.Environment = PickRandomEnvironment().Id;
            encounterData.Name = string.Empty;
            encounterData.ObjectivesRef = new System.Collections.Generic.List<string>();
            // The opponent's planeswalker is looked up by its CurrentPlaneswalker id in its
            // collection; List.Find yields null if no entry matches.
            encounterData.Planeswalker = opponent.Collection.Planeswalkers.Find(pw => pw.Id == opponent.CurrentPlaneswalker);
            encounterData.SpecialRulesRef = new System.Collections.Generic.List<string>();
            encounterData.TutorialEventsRef = new System.Collections.Generic.List<string>();

            var encounterInfo = new EncounterInfo();
            encounterInfo.Completed = 0;
            encounterInfo.Unlocked = true;

            var encounter = Encounter.Create(encounterEntity, encounterInfo, gameEvent, opponent);

            return encounter;
        }

        /// <summary>
        /// Disables input and asks the main menu to regenerate the planeswalker; unlike
        /// OnPlayClick, it does not check _isBusy.
        /// </summary>
        private void OnHealClick()
        {
            ActivateButton(false);
            MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.RegeneratePlaneswalker);
        }
    }
}
