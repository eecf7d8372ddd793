using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Host;
using MTGPQ.Events;
using MTGPQ.View;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Flow
{
    // The boot against the game server's stand-in (.ci/run starts it), then the main menu with its context
    // registered as its scene would.
    public class MainMenuTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private GameObject _menuScene;

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            if (_menuScene != null)
            {
                UnityEngine.Object.Destroy(_menuScene);
            }
            EngineLoop.RunFrame();
        }

        // Runs the boot until the main menu, answering the agreement through the generic popup's view; returns the states the main presentation entered
        private List<string> BootToTheMainMenu(Action<string> onEnter = null)
        {
            var main = _boot.Presentations["Main"].Presentation;
            var popup = _boot.Presentations["GenericPopup"].Presentation;
            var view = _boot.Root.GetComponentInChildren<UGUIGenericPopupView>();
            var entered = new List<string>();
            Assert.True(RunUntil(() =>
            {
                string state = main.GetCurrentStateName();
                if (entered.Count == 0 || entered[entered.Count - 1] != state)
                {
                    entered.Add(state);
                    onEnter?.Invoke(state);
                }
                if (popup.GetCurrentStateName() == "GenericPopupState" && view.Layout == "AcceptAgreement")
                {
                    view.OnButtonClicked(1);
                }
                return state == "MainMenuState";
            }, 6000));
            return entered;
        }

        // What the menu's scene would hold: its context, with a top bar
        private MainMenuContext LoadMenuScene()
        {
            _menuScene = new GameObject("MainMenu");
            _menuScene.SetActive(false);
            var context = _menuScene.AddComponent<MainMenuContext>();
            var topBar = new GameObject("TopBar");
            topBar.transform.SetParent(_menuScene.transform);
            typeof(MainMenuContext).GetField("_topBar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(context, topBar);
            _menuScene.SetActive(true);
            // The menu's Resolve takes its context, then the menu listens to the events
            EngineLoop.RunFrames(10);
            return context;
        }

        [Fact]
        public void AfterTheAgreementTheBootLoadsTheProfileWithTheAcceptanceAndEntersTheMainMenu()
        {
            PlayerPrefs.DeleteAll();
            List<string> entered = BootToTheMainMenu();

            // After the profile: the events listed, the server's promotion asked, the player's guild asked
            Assert.Equal(new[] { "LoadProfileState", "RootState", "InitGameEventState", "RootState", "InitCustomEventState", "RootState", "PlayerGuildState", "RootState", "MainMenuState" }, entered.GetRange(entered.Count - 9, 9));
            // The profile loaded after the agreement: the server kept the acceptance
            Assert.True(ApplicationContextProxy.UserProfile.HasAcceptedAgreement());
        }

        [Fact]
        public void TheBootForgetsAGuildWhenTheServerAnswersThePlayerHasNone()
        {
            PlayerPrefs.DeleteAll();
            BootToTheMainMenu(state =>
            {
                if (state == "PlayerGuildState")
                {
                    ApplicationContextProxy.UserProfile.SetPlayerGuild(new MTGPQ.Guilds.Guild { Id = -1, Name = "left" });
                }
            });

            Assert.Null(ApplicationContextProxy.UserProfile.PlayerGuild);
        }

        [Fact]
        public void ASecondStartOfTheSameAccountSkipsTheAgreement()
        {
            PlayerPrefs.DeleteAll();
            BootToTheMainMenu();
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();

            // The next start: the login kept on the device, the acceptance with it
            Boot next = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
            var main = next.Presentations["Main"].Presentation;
            var view = next.Root.GetComponentInChildren<UGUIGenericPopupView>();
            bool bAsked = false;
            Assert.True(RunUntil(() =>
            {
                bAsked |= view.Layout == "AcceptAgreement";
                return main.GetCurrentStateName() == "MainMenuState";
            }, 6000));
            Assert.False(bAsked);
            UnityEngine.Object.Destroy(next.Root);
        }

        [Fact]
        public void AMenuEventTakesTheMenuToItsStateAndBack()
        {
            PlayerPrefs.DeleteAll();
            BootToTheMainMenu();
            MainMenuContext context = LoadMenuScene();
            var main = _boot.Presentations["Main"].Presentation;

            ApplicationContextProxy.MainMenuEventDispatcher.TriggerEvent(MainMenuEvents.RateMePrompt);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "RateMeState", 100));
            Assert.True(RunUntil(() => !context.TopBarVisible, 100));
            // The screen takes its events once entered
            EngineLoop.RunFrames(10);

            _boot.Asset<GenericStateEventDispatcher>().TriggerEvent(GenericStateEvents.Back);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "MainMenuState", 100));
            Assert.True(RunUntil(() => context.TopBarVisible, 100));
        }

        [Fact]
        public void AnApplicationEventOpensItsPopupStateOverTheMenu()
        {
            PlayerPrefs.DeleteAll();
            BootToTheMainMenu();
            LoadMenuScene();
            var main = _boot.Presentations["Main"].Presentation;

            ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.OnShowTierUp);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "TierUpState", 100));
            // The popup takes its events once entered
            EngineLoop.RunFrames(10);

            _boot.Asset<TierUpEventDispatcher>().TriggerEvent(TierUpEvent.Exit);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "MainMenuState", 100));
        }

        [Fact]
        public void ACardShownFullscreenOpensItsScreenWithItsParametersAndCloseGoesBack()
        {
            PlayerPrefs.DeleteAll();
            BootToTheMainMenu();
            LoadMenuScene();
            var main = _boot.Presentations["Main"].Presentation;
            var parameters = new CardFullscreenParameters { CardIDs = new List<string> { "card_cinder_pup", "card_mossback_boar" }, FocusedIndex = 1 };

            ApplicationContextProxy.ApplicationEventDispatcher.ParameterObject = parameters;
            ApplicationContextProxy.ApplicationEventDispatcher.TriggerEvent(ApplicationEvents.ShowCardFullscreen);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "CardFullscreenState", 100));
            // Its scene's context gets the parameters
            var context = new GameObject("CardFullscreen").AddComponent<CardFullscreenContext>();
            Assert.True(RunUntil(() => context.Parameters == parameters, 100));

            _boot.Asset<CardFullscreenStateEventDispatcher>().TriggerEvent(CardFullscreenStateEvents.Close);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "MainMenuState", 100));
            UnityEngine.Object.Destroy(context.gameObject);
        }
    }
}
