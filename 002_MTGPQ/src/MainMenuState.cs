using System.Collections.Generic;
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main menu: the screens are its child states, entered on the menu's events (MainMenuEvents) and the
/// application's events (ApplicationEvents); the queued backend requests and product transactions are processed
/// by its child states too. The code names no scene for it: its scene is named after the other screens' scenes.
/// </summary>
public class MainMenuState : PresentationStateImplementation
{
    private const string SceneName = "scene_UI_MainMenu";

    [SerializeField]
    private PresentationStateContextRepo _contextRepo;

    [SerializeField]
    private MainMenuEventDispatcher _eventDispatcher;

    [SerializeField]
    private ApplicationEventDispatcher _applicationEventDispatcher;

    [SerializeField]
    private PresentationHostComponent _genericPopupPrensentation;

    [SerializeField]
    private PresentationHostComponent _genericBackendServiceRequestPresentation;

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        var status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            var loadingView = FindObjectOfType<LoadingSceneController>();
            if (loadingView != null)
            {
                Destroy(loadingView.gameObject);
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        var status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            var context = _contextRepo.WaitContext<MainMenuContext>();
            yield return status.SetWait(context);
            context.Current.enabled = true;

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();
        var eventGates = new EventGates(_eventDispatcher);
        var applicationEventGates = new EventGates(_applicationEventDispatcher);
        while (true)
        {
            yield return status.SetReady();
            var target = new RelativeTarget();

            int gateId = eventGates.GetFirstGateIdAndReset();
            if (gateId != -1)
            {
                object parameter = _eventDispatcher.Parameter;
                switch ((MainMenuEvents)gateId)
                {
                    case MainMenuEvents.ActivityLog:
                        target.SetPath(false, Presentation.StatesGuid, "ActivityLogState");
                        break;
                    case MainMenuEvents.StoryMode:
                        target.SetPath(false, Presentation.StatesGuid, "StoryModeState").AddData("Tab", 0);
                        break;
                    case MainMenuEvents.QuickBattle:
                        target.SetPath(false, Presentation.StatesGuid, "StoryModeState").AddData("Tab", 1);
                        break;
                    case MainMenuEvents.DeckBuilding:
                    case MainMenuEvents.DeckBuildingQuickLink:
                    case MainMenuEvents.Inventory:
                        target.SetPath(false, Presentation.StatesGuid, "DeckBuildingState");
                        break;
                    case MainMenuEvents.QuickDeck:
                        target.SetPath(false, Presentation.StatesGuid, "PlaneswalkerDeckState").AddData("Parameters", parameter);
                        break;
                    case MainMenuEvents.DeckEdit:
                    case MainMenuEvents.CollectionPreview:
                        target.SetPath(false, Presentation.StatesGuid, "DeckEditState").AddData("Parameters", parameter);
                        break;
                    case MainMenuEvents.StartGame:
                        target.SetPath(false, Presentation.StatesGuid, "..", "GameSceneState");
                        break;
                    case MainMenuEvents.Store:
                    case MainMenuEvents.HardCurrencyStore:
                        target.SetPath(false, Presentation.StatesGuid, "StoreState");
                        break;
                    case MainMenuEvents.UpgradeVault:
                    case MainMenuEvents.UpgradeVaultQuickLink:
                    case MainMenuEvents.UpgradeVaultPlaneswalker:
                    case MainMenuEvents.UpgradeVaultPromo:
                    case MainMenuEvents.UpgradeVaultMember:
                    case MainMenuEvents.VaultFeatured:
                        target.SetPath(false, Presentation.StatesGuid, "UpgradeVaultState");
                        break;
                    case MainMenuEvents.BoosterOpening:
                        target.SetPath(false, Presentation.StatesGuid, "BoosterOpeningState").AddData("Parameters", parameter);
                        break;
                    case MainMenuEvents.Salvage:
                        target.SetPath(false, Presentation.StatesGuid, "SalvageState").AddData("Parameters", parameter);
                        break;
                    case MainMenuEvents.Settings:
                        target.SetPath(false, Presentation.StatesGuid, "SettingsState");
                        break;
                    case MainMenuEvents.RateMePrompt:
                        target.SetPath(false, Presentation.StatesGuid, "RateMeState");
                        break;
                    case MainMenuEvents.LowHealthPrompt:
                    case MainMenuEvents.LowHealthPromptPvP:
                    case MainMenuEvents.LowHealthPromptEvent:
                        target.SetPath(false, Presentation.StatesGuid, "PotionPopupState");
                        break;
                    case MainMenuEvents.RegeneratePlaneswalker:
                    {
                        Planeswalker planeswalker = parameter as Planeswalker;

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

                            if (run.Current.GetData<IServiceRequestStatus>("ServiceRequestStatus").State == ServiceRequestStatusState.Success)
                            {
                                Lorrorio.Core.SingletonBehaviour<MixpanelManager>.Instance.TrackRegeneratePlaneswalker(planeswalker.Name);
                            }
                        }
                        else
                        {
                            target.SetPath(false, Presentation.StatesGuid, "PotionPopupState");
                        }
                        break;
                    }
                    case MainMenuEvents.OutOfCurrency:
                        yield return status.SetWait(RunSubPresentation.Create(_genericPopupPrensentation)
                            .AddParameter("Layout", "ErrorRetry")
                            .AddParameter("Title", Localization.GetString("General_OutOfCurrencyPopup_Header"))
                            .AddParameter("Desc", Localization.GetString("General_OutOfCurrencyPopup_Text"))
                            .AddParameter("Button0", Localization.GetString("General_OkButton"))
                            .Run("GenericPopupState"));
                        break;
                    case MainMenuEvents.DisplayGenericPopup:
                    {
                        GenericPopupParameters popupParameters = parameter as GenericPopupParameters;
                        RunSubPresentation popup = RunSubPresentation.Create(_genericPopupPrensentation)
                            .AddParameter("Layout", popupParameters.Layout)
                            .AddParameter("Title", popupParameters.Title)
                            .AddParameter("Desc", popupParameters.Desc)
                            .AddParameter("Button0", popupParameters.Button0)
                            .AddParameter("Button1", popupParameters.Button1)
                            .AddParameter("Image", popupParameters.Image);
                        if (popupParameters.Timeout.HasValue)
                        {
                            popup.AddParameter("Timeout", popupParameters.Timeout.Value);
                        }
                        yield return status.SetWait(popup.Run("GenericPopupState"));

                        if (_genericPopupPrensentation.Presentation.ActiveTargetName == GenericPopupEvents.Button1.ToString())
                        {
                            if (popupParameters.OnConfirm != null)
                            {
                                popupParameters.OnConfirm();
                            }
                        }
                        else if (popupParameters.OnClose != null)
                        {
                            popupParameters.OnClose();
                        }
                        break;
                    }
                    case MainMenuEvents.QuickBattleRewards:
                        target.SetPath(false, Presentation.StatesGuid, "QuickBattleRewardState");
                        break;
                    case MainMenuEvents.Events:
                    case MainMenuEvents.EventWidgets:
                    case MainMenuEvents.JoinFromEventWidgets:
                        target.SetPath(false, Presentation.StatesGuid, "EventState");
                        break;
                    case MainMenuEvents.EventRewards:
                        target.SetPath(false, Presentation.StatesGuid, "EventRewardState").AddData("Parameters", parameter);
                        break;
                    case MainMenuEvents.PreFight:
                        target.SetPath(false, Presentation.StatesGuid, "PreFightState").AddData("Parameters", parameter);
                        break;
                    case MainMenuEvents.PlayerProfile:
                        target.SetPath(false, Presentation.StatesGuid, "PlayerProfileState");
                        break;
                    case MainMenuEvents.Guilds:
                    case MainMenuEvents.GuildSearch:
                    case MainMenuEvents.GuildsQuickLink:
                        target.SetPath(false, Presentation.StatesGuid, "GuildsState");
                        break;
                    case MainMenuEvents.Social:
                        target.SetPath(false, Presentation.StatesGuid, "SocialState");
                        break;
                    case MainMenuEvents.ShowFacebookLoginPopup:
                        target.SetPath(false, Presentation.StatesGuid, "FacebookPopupLoginState");
                        break;
                    case MainMenuEvents.OpenSubscriptionPlanPopup:
                    case MainMenuEvents.DisplaySubscriptionPlanInfo:
                        target.SetPath(false, Presentation.StatesGuid, "SubscriptionPlanPopupState").AddData("Vip", parameter);
                        break;
                }
            }

            if (!target.IsSet && (gateId = applicationEventGates.GetFirstGateIdAndReset()) != -1)
            {
                object parameter = _applicationEventDispatcher.ParameterObject;
                switch ((ApplicationEvents)gateId)
                {
                    case ApplicationEvents.OnRestart:
                        target.SetPath(false, Presentation.StatesGuid, "..", "..", "~RootState");
                        break;
                    case ApplicationEvents.OnStore:
                        target.SetPath(false, Presentation.StatesGuid, "StoreState");
                        break;
                    case ApplicationEvents.OnClaimReward:
                        target.SetPath(false, Presentation.StatesGuid, "RewardState");
                        break;
                    case ApplicationEvents.OnClaimRewardNoBackground:
                        target.SetPath(false, Presentation.StatesGuid, "RewardState").AddData("NoBackground", true);
                        break;
                    case ApplicationEvents.OnLevelUp:
                        target.SetPath(false, Presentation.StatesGuid, "LevelUpState");
                        break;
                    case ApplicationEvents.OnShowTierUp:
                        target.SetPath(false, Presentation.StatesGuid, "TierUpState");
                        break;
                    case ApplicationEvents.ShowCardFullscreen:
                        target.SetPath(false, Presentation.StatesGuid, "CardFullscreenState").AddData("Parameters", parameter);
                        break;
                    case ApplicationEvents.ShowProductShowcase:
                        target.SetPath(false, Presentation.StatesGuid, "ShowcasePopupState").AddData("parameters", parameter);
                        break;
                    case ApplicationEvents.ShowProductDropChance:
                        target.SetPath(false, Presentation.StatesGuid, "DropChancePopupState").AddData("parameters", parameter);
                        break;
                    case ApplicationEvents.ShowPlayerProgression:
                        target.SetPath(false, Presentation.StatesGuid, "PlayerProgressionState").AddData("parameters", parameter);
                        break;
                    case ApplicationEvents.ShowPlayerProfile:
                        target.SetPath(false, Presentation.StatesGuid, "PlayerProfileState").AddData("ProfileId", parameter);
                        break;
                    case ApplicationEvents.OpenSelectYourAvatar:
                        target.SetPath(false, Presentation.StatesGuid, "SelectYourAvatarState");
                        break;
                    case ApplicationEvents.OpenSelectYourTitle:
                        target.SetPath(false, Presentation.StatesGuid, "SelectYourTitleState");
                        break;
                    case ApplicationEvents.ShowSpecialOffer:
                        target.SetPath(false, Presentation.StatesGuid, "ShowSpecialOfferPopupState").AddData("parameters", parameter);
                        break;
                }
            }

            if (!target.IsSet)
            {
                if (ApplicationContextProxy.BackendServiceRequestRepo.HasPendingBackendServiceRequest())
                {
                    target.SetPath(false, Presentation.StatesGuid, "ProcessBackendServiceRequestState");
                }
                else if (ApplicationContextProxy.ProductTransactionRepo.HasPendingProductTransaction())
                {
                    target.SetPath(false, Presentation.StatesGuid, "ProcessProductTransactionState");
                }
            }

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
        var status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            var scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
}
