/*
 * Drives the battle scene through the presentation flow: Resolve logs in, loads default data and
 * asks the backend to start the encounter, Preload waits on that outcome before loading
 * scene_main, CheckTransition turns game menu events into navigation targets or popups, and Exit
 * unloads the scene and resets the art cache. Preload and Resolve coordinate only through the
 * m_bCanPreload flag, which Resolve clears at the start of each pass and raises once the encounter
 * request has ended in success or in a failure other than status code 401. Each coroutine yields
 * SetReady first and ends a pass with SetBreak, SetReturn or SetRestart. Loading start and finish
 * trigger events bracket each stage.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Localization;
using Solmevio.Trigger;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MTGPQ;
using MTGPQ.Context;
using MTGPQ.Effects;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;

public class GameSceneState : PresentationStateImplementation
{
    /// <summary>
    /// Name of the Unity scene that Preload loads and Exit unloads; both use this one name, so
    /// Exit's IsValid/isLoaded check looks for the scene Preload loaded.
    /// </summary>
    private const string SceneName = "scene_main";

    /// <summary>
    /// Source of the GameContext that Resolve waits for after the encounter has started.
    /// </summary>
    [SerializeField]
    private PresentationStateContextRepo _contextRepo;

    [SerializeField]
    private PresentationHostComponent _loginPresentation;

    [SerializeField]
    private PresentationHostComponent _playerNamePresentation;

    [SerializeField]
    private PresentationHostComponent _loadProfilePresentation;

    [SerializeField]
    private PresentationHostComponent _loadDefaultSystemPresentation;

    /// <summary>
    /// Hosts the backend request flow; Resolve reads ServiceRequestStatus from this host's active
    /// target after the start-encounter request, so the request has to run through this host for
    /// that read to see its outcome.
    /// </summary>
    [SerializeField]
    private PresentationHostComponent _genericBackendServiceRequestPresentation;

    [SerializeField]
    private PresentationHostComponent _genericPopupPrensentation;

    [SerializeField]
    private GameMenuEventDispatcher _eventDispatcher;

    private EventGates _eventGates;
    /// <summary>
    /// Handshake between Resolve and Preload: Preload spins frame by frame while this is false, and
    /// only Resolve and its start-event request factory write it.
    /// </summary>
    private bool m_bCanPreload = false;

    private void Awake()
    {
        // The gates wrap the menu dispatcher so CheckTransition can poll the first pending menu
        // event; they are built in Awake so they exist before CheckTransition reads them.
        _eventGates = new EventGates(_eventDispatcher);
    }

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            // The password check runs before any loading: while a PasswordContext object exists,
            // the pass restarts and the check repeats on the next run.
            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_Preload");

            if (BuildInfo.RequirePassword)
            {
                bool isAskingPassword = FindObjectOfType<PasswordContext>() != null;
                if (isAskingPassword)
                {
                    yield return status.SetRestart();
                    continue;
                }
            }

            Debug.Log("Preload GameSceneState");
            // Counts waited frames only for the log line below; it has no effect on flow.
            int iFrameCount = 0;

            // Holds scene loading until Resolve reports the encounter outcome; with IgnoreServer,
            // Resolve raises the flag only after an Encounter with a selected planeswalker is
            // present.
            while (!m_bCanPreload)
            {
                iFrameCount++;
                yield return status.SetWaitFrame(null);
            }

            Debug.Log("[Preload GameSceneState] frameCount: " + iFrameCount);

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_Preload");

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_LoadScene");

            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName));

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_LoadScene");

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_UnloadAssets");

            // The loading view is destroyed only after scene_main has finished loading, so it
            // stays visible during the load, and unused assets are released after the single-mode
            // load has replaced the previous scene.
            LoadingSceneController loadingView = FindObjectOfType<LoadingSceneController>();
            if (loadingView != null)
            {
                Debug.Log("[Preload GameSceneState] destroying loading view");
                Destroy(loadingView.gameObject);
            }

            Resources.UnloadUnusedAssets();

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_UnloadAssets");

            // Starts the game music playlist once the scene is in place.
            DarkTonic.MasterAudio.MasterAudio.StartPlaylist(Constants.kMusicGame);

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        // Boot loading is stopped once when the coroutine starts, outside the loop, so later
        // passes of the loop do not repeat it.
        BootLoadingController bootLoading = FindObjectOfType<BootLoadingController>();
        if (bootLoading != null)
        {
            bootLoading.StopLoading();
        }

        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            // Clearing the flag before SetReady keeps Preload waiting until this pass reaches a
            // request outcome.
            m_bCanPreload = false;
            yield return status.SetReady();

            Debug.Log("resolve GameSceneState");

            // Login runs only when talking to the server; IgnoreServer skips it.
            if (!ApplicationContextProxy.UserProfile.IgnoreServer)
            {
                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_Login");

                yield return status.SetWait(RunSubPresentation.Create(_loginPresentation).Run("LoginState"));
                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_Login");
            }

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_LoadData");

            yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation)
                .Run("LoadDefaultSystemState"));

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_LoadData");

            // With IgnoreServer no backend call supplies the encounter, so this polls each frame
            // until ApplicationContextProxy holds an Encounter with a SelectedPlaneswalker.
            if (ApplicationContextProxy.UserProfile.IgnoreServer)
            {
                while (ApplicationContextProxy.Encounter == null
                       || ApplicationContextProxy.Encounter.SelectedPlaneswalker == null)
                {
                    yield return status.SetWaitFrame(0);
                }
            }

            // Encounter and planeswalker are captured here and used inside the request factory
            // lambdas below.
            Encounter encounter = ApplicationContextProxy.Encounter;
            Planeswalker planeswalker = encounter.SelectedPlaneswalker;

            ApplicationContextProxy.AbandonedGame = false;

            if (ApplicationContextProxy.UserProfile.IgnoreServer)
            {
                //  Nothing to do
            }
            else if (encounter != null && encounter.IsPartOfAnEvent)
            {
                string chapterId;

                // A single-chapter event uses its only chapter; otherwise the chapter is the one
                // whose Nodes list contains this encounter's Id, e.g. an encounter listed in the
                // second of three chapters picks Chapters[1].
                if (encounter.GameEvent.Chapters.Count == 1) {
                    chapterId = encounter.GameEvent.Chapters [0].Id;
                }
                else {
                    chapterId = encounter.GameEvent.Chapters.Find (c => (c.Nodes.Contains (encounter.Id))).Id;
                }

                // The factory clears m_bCanPreload each time it builds a request, so Preload keeps
                // waiting during every attempt.
                IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(
                    () =>
                {
                    m_bCanPreload = false;

                    // The opponent account id comes from the match's leaderboard entry, or is an
                    // empty string when there is no match.
                    return EventService.StartEventEncounter (
                        planeswalker.Id,
                        encounter.Match != null ? encounter.Match.LeaderboardEntry.AccountId.ToString() : string.Empty,
                        encounter.Id,
                        encounter.GameEvent.Id,
                        chapterId,
                        encounter.DoNotConsiderPlaneswalker);
                });

                IEnumerator<Target> run;

                // get the request status target
                run = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                    .AddParameter("RequestFactory", requestFactory)
                    .AddParameter("Text", Localization.GetString("Service_Game_StartEventEncounter"))
                    .AddParameter("AllowCancelOnError", true)
                    .AddParameter("DestroyLoadingOnError", false)
                    .AddParameter("DestroyLoadingOnErrorAsSuccess", true)
                    .Run("GenericBackendServiceRequestState");

                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_StartEncounterEvent");
                yield return status.SetWait(run);
                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_StartEncounterEvent");
            }
            else
            {
                // Non-event encounters send the whole Encounter to GameService.StartEncounter;
                // this factory does not touch m_bCanPreload.
                IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(
                    () =>
                    {
                        return GameService.StartEncounter(encounter);
                    });

                IEnumerator<Target> run;

                // get the request status target
                run = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                    .AddParameter("RequestFactory", requestFactory)
                    .AddParameter("Text", Localization.GetString("Service_Game_StartEncounter"))
                    .AddParameter("DestroyLoadingOnError", false)
                    .AddParameter("AllowCancelOnError", true)
                    .AddParameter("DestroyLoadingOnErrorAsSuccess", true)
                    .Run("GenericBackendServiceRequestState");

                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_StartEncounter");
                yield return status.SetWait(run);
                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_StartEncounter");
            }

            bool bSuccess;
            IServiceRequestStatus serviceRequestStatus = null;

            // Runs with IgnoreServer count as success without any request; otherwise the outcome
            // is the ServiceRequestStatus that the backend request presentation left on its active
            // target.
            if (ApplicationContextProxy.UserProfile.IgnoreServer)
            {
                bSuccess = true;
            }
            else
            {
                serviceRequestStatus = _genericBackendServiceRequestPresentation.Presentation.ActiveTarget.GetData<IServiceRequestStatus>("ServiceRequestStatus");

                if (serviceRequestStatus.State == ServiceRequestStatusState.Success)
                {
                    bSuccess = true;
                }
                else
                {
                    bSuccess = false;
                }
            }

            // Raising the flag lets Preload load scene_main while this coroutine waits for the
            // GameContext, and the flag is cleared again once scene setup finishes so a later pass
            // starts blocked.
            if (bSuccess)
            {
                m_bCanPreload = true;
                IEnumerator<GameContext> context;

                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_SetupContext");
                // get the context
                context = _contextRepo.WaitContext<GameContext>();
                yield return status.SetWait(context);
                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_SetupContext");

                // The context is enabled before SetupScene runs on it.
                context.Current.enabled = true;

                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingStart, "Battle_SetupScene");
                yield return status.SetWait(context.Current.SetupScene());
                RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_SetupScene");
                Debug.Log("done");

                m_bCanPreload = false;
            }
            else if (serviceRequestStatus.Error == null
                     || serviceRequestStatus.Error.StatusCode != 401)
            {
                // A failure with no error, or an error whose status code is not 401, still frees
                // Preload, then sends the player away: to an application restart if
                // CompletedNissaTrials is false, otherwise to story mode by raising
                // GameMenuEvents.StoryMode on the dispatcher that CheckTransition's gates watch. A
                // 401 error takes neither branch and leaves the flag false.
                m_bCanPreload = true;

                if (!ApplicationContextProxy.UserProfile.Tutorials.CompletedNissaTrials)
                {
                    ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnRestart);
                }
                else
                {
                    _eventDispatcher.TriggerEvent(GameMenuEvents.StoryMode);
                }
            }

            RenrenorTriggerManager.TriggerEvent(GAME_TRIGGER_EVENTS.OnLoadingFinish, "Battle_Total");
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget target = new RelativeTarget();

        while (true)
        {
            yield return status.SetReady();
            target.Reset();

            string viewState = string.Empty;

            // GetFirstGateIdAndReset returns -1 when no gated event is pending; otherwise the id
            // is cast back to GameMenuEvents, so gate ids have to match that enum's values.
            int firstGateId = _eventGates.GetFirstGateIdAndReset();
            if (firstGateId != -1)
            {
                GameMenuEvents firstGame = (GameMenuEvents)firstGateId;

                switch( firstGame )
                {
                    case GameMenuEvents.StoryMode:
                    {
                        // Story mode returns to different menu states: a quick-battle event opens
                        // StoryModeState on Tab 1, any other event opens EventState with the event
                        // Id, and a non-event encounter opens StoryModeState on Tab 0.
                        if (ApplicationContextProxy.Encounter.IsPartOfAnEvent)
                        {
                            if (ApplicationContextProxy.Encounter.GameEvent.IsQuickBattle ())
                            {
                                target.SetPath(false, Presentation.StatesGuid, "..", "..", "~RootState", "MainMenuState", "StoryModeState")
                                    .AddData("Tab", 1);
                                viewState = "StoryModeState";
                            }
                            else
                            {
                                target.SetPath(false, Presentation.StatesGuid, "..", "..", "~RootState", "MainMenuState", "EventState")
                                    .AddData("SelectedEvent", ApplicationContextProxy.Encounter.GameEvent.Id);
                                viewState = "StoryModeState";
                            }
                        }
                        else
                        {
                            target.SetPath(false, Presentation.StatesGuid, "..", "..", "~RootState", "MainMenuState", "StoryModeState")
                                .AddData("Tab", 0);
                            viewState = "StoryModeState";
                        }
                        break;
                    }
                    case GameMenuEvents.UpgradeVault:
                    {
                        target.SetPath(false, Presentation.StatesGuid, "..", "..", "~RootState", "MainMenuState", "UpgradeVaultState");
                        viewState = "UpgradeVaultState";
                        break;
                    }
                    // Restart and Next both point the flow back at ~GameSceneState; only Restart
                    // records a navigation view for tracking.
                    case GameMenuEvents.Restart:
                        {
                            target.SetPath(false, Presentation.StatesGuid, "..", "~GameSceneState");
                            viewState = "StoryModeState";
                            break;
                        }
                    case GameMenuEvents.Next:
                {
                    target.SetPath(false, Presentation.StatesGuid, "..", "~GameSceneState");
                    break;
                }
                case GameMenuEvents.ConfirmLowHealth:
                {
                    yield return status.SetWait(RunSubPresentation.Create(_genericPopupPrensentation)
                        .AddParameter("Layout", "ConfirmPopup")
                        .AddParameter("Title", Localization.GetString("General_LowHealthPopup_Header").ToUpper())
                        .AddParameter("Desc", Localization.GetString("General_LowHealthPopup_Text"))
                        .AddParameter("Button0", Localization.GetString("General_LowHealth_Cancel").ToUpper())
                        .AddParameter("Button1", Localization.GetString("General_LowHealth_Confirm"))
                        .AddParameter("Image", "Chandra")
                        .Run("GenericPopupState"));
                    // Only Button1, the confirm button, replays the game; cancelling leaves target
                    // unset, so the pass ends in SetRestart.
                    if (_genericPopupPrensentation.Presentation.ActiveTargetName == GenericPopupEvents.Button1.ToString ()) {
                        target.SetPath(false, Presentation.StatesGuid, "..", "~GameSceneState");
                    }
                    break;
                }
                case GameMenuEvents.ActivityLog:
                {
                    target.SetPath(false, Presentation.StatesGuid, "..", "..", "~RootState", "MainMenuState", "ActivityLogState");
                    break;
                }
                case GameMenuEvents.HardCurrencyStore:
                {
                    // Records a store-open tracking event and shows the loading screen before the
                    // store state is targeted.
                    Lorrorio.Core.SingletonBehaviour<MixpanelManager>.Instance.TrackOpenStoreIAP ();
                    ApplicationContextProxy.ShowLoadingScreen(true);
                    target.SetPath(true, Presentation.StatesGuid, "StoreState");
                    viewState = "StoreState";
                    break;
                }
                case GameMenuEvents.OutOfCurrency:
                {
                    // The out-of-currency and event-ended popups only inform: no target is set, so
                    // after the popup the pass restarts.
                    yield return status.SetWait(RunSubPresentation.Create(_genericPopupPrensentation)
                        .AddParameter("Layout", "ErrorRetry")
                        .AddParameter("Title", Localization.GetString("General_OutOfCurrencyPopup_Header"))
                        .AddParameter("Desc", Localization.GetString("General_OutOfCurrencyPopup_Text"))
                        .AddParameter("Button0", Localization.GetString("General_OkButton"))
                        .Run("GenericPopupState"));
                    break;
                }

                    case GameMenuEvents.RegeneratePlaneswalker:
                    {
                        // The planeswalker comes from the dispatcher's ParameterObject.
                        // Regeneration is requested only when potions remain and CurrentHp differs
                        // from MaxHp, e.g. 2 potions at 30/40 HP sends the request, while 0
                        // potions or a full 40/40 HP opens PotionPopupState instead.
                        Planeswalker planeswalker = _eventDispatcher.ParameterObject as Planeswalker;

                        if (ApplicationContextProxy.UserProfile.PotionsRemaining > 0 && planeswalker.CurrentHp != planeswalker.MaxHp)
                        {
                            IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(
                                () =>
                                {
                                    return ProfileService.RegeneratePlaneswalker(planeswalker.Id);
                                });

                            IEnumerator<Target> run = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                                .AddParameter("RequestFactory", requestFactory)
                                .AddParameter("Text", Localization.GetString("Service_MainMenu_RegeneratePlaneswalker"))
                                .Run("GenericBackendServiceRequestState");

                            yield return status.SetWait(run);

                            // Success is read from the finished sub-presentation's target and only
                            // tracked; no navigation follows, so the pass restarts.
                            if (run.Current.GetData<IServiceRequestStatus>("ServiceRequestStatus").State == ServiceRequestStatusState.Success)
                            {
                                Lorrorio.Core.SingletonBehaviour<MixpanelManager>.Instance.TrackRegeneratePlaneswalker(planeswalker.Name);
                            }
                        }
                        else
                        {
                            ApplicationContextProxy.ShowLoadingScreen(true);
                            target.SetPath(true, Presentation.StatesGuid, "PotionPopupState");
                        }

                        break;
                    }
                    case GameMenuEvents.EventEndedPopup:
                    {
                        yield return status.SetWait(RunSubPresentation.Create(_genericPopupPrensentation)
                            .AddParameter("Layout", "ErrorRetry")
                            .AddParameter("Title", Localization.GetString("Coalition_Challenge_Event_Ended_Warning_Title"))
                            .AddParameter("Desc", Localization.GetString("Coalition_Challenge_Event_Ended_Warning"))
                            .AddParameter("Button0", Localization.GetString("General_OkButton"))
                            .Run("GenericPopupState"));
                        break;
                    }
                    default:
                        break;
                }
            }

            // Navigation tracking fires only when a case set viewState and IgnoreServer is off;
            // Next, ConfirmLowHealth, ActivityLog, RegeneratePlaneswalker and the popup cases
            // leave it empty.
            if (!string.IsNullOrEmpty(viewState) && !ApplicationContextProxy.UserProfile.IgnoreServer)
            {
                Lorrorio.Core.SingletonBehaviour<MixpanelManager>.Instance.TrackNavigateMenu (viewState, "GameSceneState", MixpanelManager.NavigationMethod.QuickLink);
            }

            // An unset target restarts CheckTransition so the next pass polls the gates again.
            if (target.IsSet)
            {
                yield return status.SetReturn(target);
            }
            else
            {
                yield return status.SetRestart();
            }
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            // Leaving the game re-enables effect help popups before the battle scene is released.
            EffectController.CanShowEffectHelpPopup = true;

            Scene scene = SceneManager.GetSceneByName(SceneName);
            // The unload is skipped when scene_main is not valid or not loaded, so Exit only
            // awaits an unload of a scene that is actually present.
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            // The art cache is cleared and reinitialised after the scene unload has completed.
            ArtManager.ClearCache();
            ArtManager.Initialize();

            yield return status.SetBreak();
        }
    }
}
