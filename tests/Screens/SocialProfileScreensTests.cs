using System;
using System.Collections.Generic;
using System.IO;
using Host;
using MTGPQ.Guilds;
using MTGPQ.Service;
using UnityEngine;
using Xunit;

namespace Tests.Screens
{
    // Guilds, referral, the player's profile, rewards and the activity log, against the game server's stand-in (.ci/run starts it).
    public class SocialProfileScreensTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
        private readonly List<GameObject> _objects = new List<GameObject>();

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            foreach (GameObject gameObject in _objects)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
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

        private static ServiceRequestStatus Run(IEnumerator<IServiceRequestStatus> request)
        {
            RunUntil(() => !request.MoveNext() || request.Current.State != ServiceRequestStatusState.Active, 3000);
            return (ServiceRequestStatus)request.Current;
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
    }
}
