using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Host;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;
using Xunit;
using static Tests.Frames;

namespace Tests.Service
{
    // Against the game server's stand-in that the build info names (.ci/run starts it); its controls on the same host
    public class ServerTests : IDisposable
    {
        private static readonly HttpClient Control = new HttpClient
        {
            BaseAddress = new Uri(new Uri(Lorrorio.Unity.BuildTools.BuildInfo.Datas["service.LorrorioGameKillswitch.app.RootUrl"].ToString()).GetLeftPart(UriPartial.Authority) + "/control/")
        };
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        public void Dispose()
        {
            Control.PostAsync("killswitch?on=false", new StringContent("")).Wait();
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void TheBootLogsInAsAGuestAndTheProfileLoads()
        {
            PlayerPrefs.DeleteAll();
            var main = _boot.Presentations["Main"].Presentation;
            var agreement = _boot.Presentations["AcceptAgreement"].Presentation;
            var popup = _boot.Presentations["GenericPopup"].Presentation;

            Assert.True(RunUntil(() => agreement.GetCurrentStateName() == "AcceptAgreementState" && popup.GetCurrentStateName() == "GenericPopupState", 3000));
            Assert.True(ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>().Initialized);
            string token = ApplicationContextProxy.UserProfile.Token;
            Assert.False(string.IsNullOrEmpty(token));
            _boot.Asset<MTGPQ.Events.GenericPopupEventDispatcher>().TriggerEvent(MTGPQ.Events.GenericPopupEvents.Button1);

            Assert.True(RunUntil(() => main.GetCurrentStateName() == "LoadProfileState", 3000));
            Assert.True(RunUntil(() => main.GetCurrentStateName() == "RootState", 3000));
            Assert.True(ApplicationContextProxy.UserProfile.IsLoggedIn());
            Assert.Equal(token, ApplicationContextProxy.UserProfile.Token);
            Assert.NotNull(ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId("card_cinder_pup"));
        }

        [Fact]
        public void ARequestTheServerRefusesWith401TakesTheTokenRefreshPath()
        {
            PlayerPrefs.DeleteAll();
            var caller = _boot.Root.AddComponent<Caller>();
            caller.StartCoroutine(caller.Run(_boot.Presentations["GuestLogin"], "GuestLoginState", null));
            Assert.True(RunUntil(() => caller.Result != null, 3000));
            string token = ApplicationContextProxy.UserProfile.Token;
            Assert.False(string.IsNullOrEmpty(token));

            Control.PostAsync("expire-tokens", new StringContent("")).Wait();
            caller.Result = null;
            caller.StartCoroutine(caller.Run(_boot.Presentations["GenericBackendServiceRequest"], "GenericBackendServiceRequestState",
                ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile)));
            Assert.True(RunUntil(() => caller.Result != null, 3000));

            Assert.Equal(ServiceRequestStatusState.Success, caller.Result.GetData<IServiceRequestStatus>(ServiceRequestStatus.ParameterName).State);
            Assert.NotEqual(token, ApplicationContextProxy.UserProfile.Token);
        }

        private class Caller : MonoBehaviour
        {
            public Lorrorio.Unity.PresentationManager.Target Result;

            public System.Collections.IEnumerator Run(Lorrorio.Unity.PresentationManager.PresentationHostComponent host, string state, IServiceRequestFactory factory)
            {
                IEnumerator<Lorrorio.Unity.PresentationManager.Target> run = Lorrorio.Unity.PresentationManager.RunSubPresentation.Create(host)
                    .AddParameter("RequestFactory", factory).AddParameter("ShowWaitingPopup", false).Run(state);
                yield return run;
                Result = run.Current;
            }
        }

        [Fact]
        public void ARequestToAServerThatDoesNotAnswerEndsInTheErrorState()
        {
            const string Key = "service.LorrorioGameKillswitch.app.RootUrl";
            string root = Lorrorio.Unity.BuildTools.BuildInfo.Datas[Key].ToString();
            Lorrorio.Unity.BuildTools.BuildInfo.LoadCustomData("{\"" + Key + "\": \"http://127.0.0.1:9/killswitch\"}");
            try
            {
                var request = _boot.Presentations["GenericServiceRequest"].Presentation;
                Assert.True(RunUntil(() => request.GetCurrentStateName() == "GenericServiceRequestErrorState", 600));
                Assert.Equal("KillSwitchState", _boot.Presentations["Main"].Presentation.GetCurrentStateName());
            }
            finally
            {
                Lorrorio.Unity.BuildTools.BuildInfo.LoadCustomData("{\"" + Key + "\": \"" + root + "\"}");
            }
        }

        [Fact]
        public void TheKillSwitchStopsTheBootInKillSwitchState()
        {
            Control.PostAsync("killswitch?on=true", new StringContent("")).Wait();
            var main = _boot.Presentations["Main"].Presentation;
            var popup = _boot.Presentations["GenericPopup"].Presentation;

            Assert.True(RunUntil(() => popup.GetCurrentStateName() == "GenericPopupState" && popup.GetParameter<string>("Desc") == "killswitch_maintenance_active", 600));
            Assert.Equal("KillSwitchState", main.GetCurrentStateName());
            RunUntil(() => false, 60);
            Assert.Equal("KillSwitchState", main.GetCurrentStateName());
        }
    }
}
