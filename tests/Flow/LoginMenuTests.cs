using System;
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
    // The login menu of a device that keeps no login and does not log in as a guest by itself, against the game
    // server's stand-in; the menu's context registered as its scene would.
    public class LoginMenuTests : IDisposable
    {
        private readonly Boot _boot;
        private GameObject _loginScene;

        public LoginMenuTests()
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("UserProfile.GuestAutoLogin", 0);
            _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            if (_loginScene != null)
            {
                UnityEngine.Object.Destroy(_loginScene);
            }
            EngineLoop.RunFrame();
            PlayerPrefs.DeleteAll();
        }

        // What the login scene would hold: its context, with its root
        private void LoadLoginScene()
        {
            _loginScene = new GameObject("Login");
            _loginScene.SetActive(false);
            var context = _loginScene.AddComponent<LoginMenuContext>();
            typeof(LoginMenuContext).GetField("_root", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(context, new GameObject("Root"));
            _loginScene.SetActive(true);
        }

        [Fact]
        public void WithNoFacebookSessionTheFacebookChoiceFailsAndTheGuestChoiceLogsIn()
        {
            var main = _boot.Presentations["Main"].Presentation;
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "LoginMenuState", 3000));
            var menu = _boot.Asset<LoginMenuEventDispatcher>();

            LoadLoginScene();
            menu.TriggerEvent(LoginMenuEvents.Facebook);
            Assert.True(RunUntil(() => _boot.Presentations["FacebookLogin"].Presentation.GetCurrentStateName() == "FacebookLoginState", 300));
            // The sign-in ends without a session: the request's error popup, whose Cancel goes back to the menu, nobody logged in
            var popup = _boot.Root.GetComponentInChildren<UGUIGenericPopupView>();
            Assert.True(RunUntil(() => _boot.Presentations["GenericPopup"].Presentation.GetCurrentStateName() == "GenericPopupState" && popup.Layout == "ErrorRetryCancel", 300));
            popup.OnButtonClicked(1);
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "LoginMenuState" && _boot.Presentations["FacebookLogin"].Presentation.GetCurrentStateName() == null, 600));
            Assert.False(ApplicationContextProxy.UserProfile.IsLoggedIn());
            Assert.False(ApplicationContextProxy.UserProfile.HasFacebook);

            // The menu is entered again from the login state, with its scene loaded again
            UnityEngine.Object.Destroy(_loginScene);
            EngineLoop.RunFrames(30);
            LoadLoginScene();
            menu.TriggerEvent(LoginMenuEvents.Guest);
            Assert.True(RunUntil(() => ApplicationContextProxy.UserProfile.IsLoggedIn(), 3000));
        }
    }
}
