using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Host;
using MTGPQ.Service;
using UnityEngine;
using Xunit;

namespace Tests.Service
{
    // Against the game server's stand-in on 127.0.0.1:8787 (.ci/run starts it).
    public class ServerTests : IDisposable
    {
        private static readonly HttpClient Control = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8787/control/") };
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        public void Dispose()
        {
            Control.PostAsync("killswitch?on=false", new StringContent("")).Wait();
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        // Frames with a little real time between them: the server's answers take real time.
        private static bool RunUntil(Func<bool> condition, int frames)
        {
            for (int i = 0; i < frames && !condition(); i++)
            {
                System.Threading.Thread.Sleep(1);
                EngineLoop.RunFrame();
            }
            return condition();
        }

        private static IServiceRequestStatus Run(IEnumerator<IServiceRequestStatus> request)
        {
            RunUntil(() => !request.MoveNext() || request.Current.State != ServiceRequestStatusState.Active, 3000);
            return request.Current;
        }

        [Fact]
        public void GuestLoginCreatesAnAccountAndATokenAndTheProfileLoads()
        {
            ServiceRequest databases = ApplicationContextProxy.ServiceLocator.Get<InitializeDBService>().InitializeDBFactory().GetServiceRequest();
            RunUntil(() => !databases.MoveNext(), 3000);

            var credentials = (ServiceRequestStatus)Run(LoginService.RequestGuestId());
            var account = (ServiceResponseGenerateCredential)credentials.Payload;
            Assert.Equal(ServiceRequestStatusState.Success, Run(LoginService.LoginGuest(account.Identifier, account.Password)).State);
            Assert.False(string.IsNullOrEmpty(ApplicationContextProxy.UserProfile.Token));

            Assert.Equal(ServiceRequestStatusState.Success, Run(ProfileService.LoadProfile()).State);
            Assert.NotNull(ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId("card_cinder_pup"));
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
