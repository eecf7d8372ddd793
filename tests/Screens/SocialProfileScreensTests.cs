using System;
using System.Collections.Generic;
using System.IO;
using Host;
using System.Net.Http;
using System.Reflection;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Guilds;
using MTGPQ.Service;
using MTGPQ.View;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Screens
{
    // Guilds, referral, the player's profile, rewards and the activity log, against the game server's stand-in (.ci/run starts it).
    public class SocialProfileScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private readonly List<GameObject> _objects = new List<GameObject>();

        // The test controls of the server the client talks to
        private static readonly HttpClient Control = new HttpClient
        {
            BaseAddress = new Uri(new Uri(Lorrorio.Unity.BuildTools.BuildInfo.Datas["service.LorrorioGameKillswitch.app.RootUrl"].ToString()).GetLeftPart(UriPartial.Authority) + "/control/")
        };

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            foreach (GameObject gameObject in _objects)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
            EngineLoop.RunFrame();
        }

        private static ServiceRequestStatus Run(IEnumerator<IServiceRequestStatus> request)
        {
            return (ServiceRequestStatus)Frames.Run(request);
        }

        private static T Wait<T>(Magic.Backend.Backend.ServerPromise<T> promise) where T : class
        {
            T result = null;
            promise.AddFulfilled((T payload) => result = payload);
            Assert.True(RunUntil(() => result != null, 3000));
            return result;
        }

        // The boot logs in as a new guest and stops at the agreement's popup; the profile is then loaded by hand
        private void LogInAsANewGuest()
        {
            PlayerPrefs.DeleteAll();
            var agreement = _boot.Presentations["AcceptAgreement"].Presentation;
            Assert.True(RunUntil(() => agreement.GetCurrentStateName() == "AcceptAgreementState", 3000));
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
        }

        // A second guest: new credentials from the server, then their login
        private void LogInAsAnotherGuest()
        {
            string token = ApplicationContextProxy.UserProfile.Token;
            var credential = (ServiceResponseGenerateCredential)Run(LoginService.RequestGuestId()).Payload;
            Assert.Equal(ServiceRequestStatusState.Success, Run(LoginService.LoginGuest(credential.Identifier, credential.Password)).State);
            Assert.NotEqual(token, ApplicationContextProxy.UserProfile.Token);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
        }

        private GameObject New(string name)
        {
            var gameObject = new GameObject(name);
            _objects.Add(gameObject);
            return gameObject;
        }

        // A message for the player's activity log, put on the server as it would send it; returns its id
        private static string PostMessage(string title, WidgetCategory category, int? softCurrencyGift)
        {
            string properties = "{\\\"category\\\":" + (int)category + ",\\\"priority\\\":1}";
            string body = "{\"titleLocalizationMap\":{\"en-us\":\"" + title + "\"},\"messageLocalizationMap\":{\"en-us\":\"" + title + " text\"},\"properties\":\"" + properties + "\"}";
            string query = "message?accountId=" + ApplicationContextProxy.UserProfile.ProfileId + (softCurrencyGift.HasValue ? "&softCurrency=" + softCurrencyGift.Value : string.Empty);
            HttpResponseMessage response = Control.PostAsync(query, new StringContent(body)).Result;
            Assert.True(response.IsSuccessStatusCode);
            return System.Text.Json.JsonDocument.Parse(response.Content.ReadAsStringAsync().Result).RootElement.GetProperty("id").GetString();
        }

        // A widget's prefab, as the activity log's scene holds it: kept inactive, its instances do not start
        private T Prefab<T>(string name) where T : ActivityLogWidgetViewBase
        {
            GameObject gameObject = New(name);
            gameObject.SetActive(false);
            T view = gameObject.AddComponent<T>();
            GameObject root = New(name + "Root");
            root.transform.SetParent(gameObject.transform);
            SetField(view, "_root", root);
            return view;
        }

        private ActivityLogController LoadActivityLogScene()
        {
            var messageChild = Prefab<ActivityLogWidgetMultipleMessageChild>("MessageChild");
            SetField(messageChild, "_backgroundLoading", New("Loading").AddComponent<LoadingIndicator>());
            var messageView = Prefab<ActivityLogWidgetMultipleMessageView>("MessageWidget");
            SetField(messageView, "_childPrefab", messageChild.gameObject);
            var list = New("MessageList").AddComponent<RectTransform>();
            list.SetParent(messageView.transform);
            SetField(messageView, "_list", list);
            var factory = New("ActivityLogWidgetFactory").AddComponent<ActivityLogWidgetFactory>();
            SetField(factory, "_messagePrefab", messageView);

            GameObject scene = New("ActivityLog");
            scene.SetActive(false);
            var controller = scene.AddComponent<ActivityLogController>();
            SetField(controller, "_widgetList", New("Widgets").transform);
            scene.SetActive(true);
            return controller;
        }

        [Fact]
        public void JoiningAGuildSetsThePlayersGuildAndLeavingClearsIt()
        {
            LogInAsANewGuest();
            int playerId = int.Parse(ApplicationContextProxy.UserProfile.ProfileId);
            Wait(ApplicationContextProxy.Backend.CreateGuild("Gatewatch " + playerId, false, "icon_guild"));
            GetPlayerGuildResponse created = Wait(ApplicationContextProxy.Backend.GetPlayerGuildData());
            Assert.Equal(ServiceRequestStatusState.Success, Run(GuildService.LeaveGuild(created.Guild.Id, playerId)).State);
            var controller = New("Guilds").AddComponent<GuildController>();

            Assert.Equal(ServiceRequestStatusState.Success, Run(GuildService.JoinGuild(created.Guild.Id)).State);
            controller.GetPlayerGuildData();
            Assert.True(RunUntil(() => controller.PlayerGuild != null, 3000));
            Assert.Equal("Gatewatch " + playerId, ApplicationContextProxy.UserProfile.PlayerGuild.Name);

            Assert.Equal(ServiceRequestStatusState.Success, Run(GuildService.LeaveGuild(created.Guild.Id, playerId)).State);
            controller.GetPlayerGuildData();
            Assert.True(RunUntil(() => controller.PlayerGuild == null, 3000));
        }

        [Fact]
        public void JoiningAGuildThatDoesNotExistFailsAndThePlayerStaysWithoutGuild()
        {
            LogInAsANewGuest();

            Assert.Equal(ServiceRequestStatusState.Error, Run(GuildService.JoinGuild(-1)).State);
            var controller = New("Guilds").AddComponent<GuildController>();
            ApplicationContextProxy.UserProfile.SetPlayerGuild(new Guild { Id = -1, Name = "stale" });
            controller.GetPlayerGuildData();
            Assert.True(RunUntil(() => controller.PlayerGuild == null, 3000));
        }

        [Fact]
        public void AValidReferralCodeIsAcceptedAndAnEmptyOneRefused()
        {
            LogInAsANewGuest();
            string referrerCode = ApplicationContextProxy.UserProfile.ReferralCode;
            string referrerId = ApplicationContextProxy.UserProfile.ProfileId;
            Assert.False(string.IsNullOrEmpty(referrerCode));
            LogInAsAnotherGuest();

            Assert.Equal(ServiceRequestStatusState.Error, Run(ProfileService.ValidateReferralCode(string.Empty)).State);
            ServiceRequestStatus accepted = Run(ProfileService.ValidateReferralCode(referrerCode));
            Assert.Equal(ServiceRequestStatusState.Success, accepted.State);
            Assert.Equal(referrerId, ((ServiceResponseReferralCodeValidation)accepted.Payload).ReferrerId);
        }

        [Fact]
        public void APlayersOwnReferralCodeOrASecondCodeIsRefused()
        {
            LogInAsANewGuest();
            string firstCode = ApplicationContextProxy.UserProfile.ReferralCode;
            LogInAsAnotherGuest();

            Assert.Equal(ServiceRequestStatusState.Error, Run(ProfileService.ValidateReferralCode(ApplicationContextProxy.UserProfile.ReferralCode)).State);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.ValidateReferralCode(firstCode)).State);
            Assert.Equal(ServiceRequestStatusState.Error, Run(ProfileService.ValidateReferralCode(firstCode)).State);
        }
        [Fact]
        public void ChoosingAnAvatarAndATitleIsKeptInTheProfile()
        {
            LogInAsANewGuest();

            var chosen = new PlayerCustomData { Avatar = "avatar_chandra", Title = "title_pyromancer" };
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.UpdatePlayerCustomData(chosen)).State);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);

            Assert.Equal("avatar_chandra", ApplicationContextProxy.UserProfile.GetCustomData().Avatar);
            Assert.Equal("title_pyromancer", ApplicationContextProxy.UserProfile.GetCustomData().Title);
        }

        [Fact]
        public void ClaimingARewardAddsItToTheProfileOnce()
        {
            LogInAsANewGuest();
            string messageId = PostMessage("Welcome gift", WidgetCategory.Gift, 150);
            Assert.Equal(0, ApplicationContextProxy.UserProfile.Currency.Soft);

            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.ClaimGiftReward(messageId)).State);
            Assert.Equal(150, ApplicationContextProxy.UserProfile.Currency.Soft);

            Assert.Equal(ServiceRequestStatusState.Error, Run(ProfileService.ClaimGiftReward(messageId)).State);
            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            Assert.Equal(150, ApplicationContextProxy.UserProfile.Currency.Soft);
        }

        [Fact]
        public void AMessageWithoutGiftHasNoRewardToClaim()
        {
            LogInAsANewGuest();
            string messageId = PostMessage("News", WidgetCategory.Message, null);

            Assert.Equal(ServiceRequestStatusState.Error, Run(ProfileService.ClaimGiftReward(messageId)).State);
        }

        [Fact]
        public void TheActivityLogListsTheServersMessagesAsWidgetsOfTheirKinds()
        {
            LogInAsANewGuest();
            PostMessage("Welcome", WidgetCategory.Message, null);
            PostMessage("A gift", WidgetCategory.Gift, 10);

            ActivityLogController controller = LoadActivityLogScene();
            Assert.True(RunUntil(() => controller.Widgets.Count == 2, 3000));

            // Each message is its entry's widget: a message widget holding the message, of the category the server gave
            var titles = new List<string>();
            foreach (ActivityLogWidgetViewBase widget in controller.Widgets)
            {
                Assert.IsType<ActivityLogWidgetMultipleMessageView>(widget);
                Assert.True(widget.IsContentLoaded);
                var message = (ActivityLogMessageData)widget.GetData();
                titles.Add(message.Title);
                Assert.Equal(message.Title == "Welcome" ? WidgetCategory.Message : WidgetCategory.Gift, message.Category);
                Assert.Equal(message, widget.GetComponentInChildren<ActivityLogWidgetMultipleMessageChild>(true).MessageData);
            }
            titles.Sort();
            Assert.Equal(new[] { "A gift", "Welcome" }, titles);
        }

        [Fact]
        public void TheColorMasteryTierFollowsTheProfilesValues()
        {
            // The tiers' lowest values (game configuration): Bronze 0, Silver 250, Gold 750, Platinum 1500
            Assert.True(RunUntil(() => ApplicationContextProxy.StaticDatabaseLocator.Get<IGameConfigurationDatabase>().Initialized, 3000));
            var profile = ApplicationContextProxy.UserProfile;
            profile.UpdateInfo(new ServerProfile
            {
                Properties = "{\"colorMasteryRed\": 0, \"colorMasteryBlue\": 500, \"colorMasteryGreen\": 750, \"colorMasteryWhite\": 2000}"
            });

            Assert.Equal(0, profile.GetColorMasteryTierIndex(ManaColor.Red));
            Assert.Equal("0/250", profile.GetColorMasteryValueTierRatioText(ManaColor.Red));
            Assert.Equal(1, profile.GetColorMasteryTierIndex(ManaColor.Blue));
            Assert.Equal(0.5f, profile.GetColorMasteryValueTierRatio(ManaColor.Blue));
            Assert.Equal("500/750", profile.GetColorMasteryValueTierRatioText(ManaColor.Blue));
            Assert.Equal(2, profile.GetColorMasteryTierIndex(ManaColor.Green));
            Assert.Equal(0.0f, profile.GetColorMasteryValueTierRatio(ManaColor.Green));
            // Platinum is the last tier: the jauge is full
            Assert.Equal(3, profile.GetColorMasteryTierIndex(ManaColor.White));
            Assert.Equal(1.0f, profile.GetColorMasteryValueTierRatio(ManaColor.White));
            Assert.Equal("2000", profile.GetColorMasteryValueTierRatioText(ManaColor.White));
        }
        [Fact]
        public void TheMenusActivityLogLeadsToTheColorMasteryPopupAndBack()
        {
            AcceptTheAgreementToTheMainMenu(_boot);
            var main = _boot.Presentations["Main"].Presentation;
            // The scenes' contexts, as the menu's and the activity log's scenes would hold them
            GameObject menu = New("MainMenu");
            menu.SetActive(false);
            SetField(menu.AddComponent<MainMenuContext>(), "_topBar", New("TopBar"));
            menu.SetActive(true);
            EngineLoop.RunFrames(10);

            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.ActivityLog);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "ActivityLogState", 100));
            GameObject activityLog = New("ActivityLog");
            activityLog.SetActive(false);
            var context = activityLog.AddComponent<ActivityLogContext>();
            SetField(context, "_root", activityLog);
            SetField(context, "_controller", activityLog.AddComponent<ActivityLogController>());
            activityLog.SetActive(true);
            EngineLoop.RunFrames(10);

            _boot.Asset<ActivityLogEventDispatcher>().TriggerEvent(ActivityLogEvents.ColorMasteryInfoPopup);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "ColorMasteryInfoPopupState", 100));
            GameObject colorMastery = New("ColorMastery");
            SetField(colorMastery.AddComponent<ColorMasteryInfoPopupContext>(), "_root", colorMastery);
            EngineLoop.RunFrames(10);

            _boot.Asset<ColorMasteryInfoPopupEventDispatcher>().TriggerEvent(ColorMasteryInfoPopupEvent.ClosePopup);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "ActivityLogState", 100));
        }
    }
}
