using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Host;
using Lorrorio.Unity.BuildTools;
using Magic.Backend;
using MTGPQ.Service;
using Xunit;
using static Tests.Frames;

namespace Tests.Service
{
    // Answers the game server's stand-in never sends, from a listener on this machine that the build info points at:
    // a request whose answer is no JSON, or a guest login's that holds no account, ends in an error instead of waiting
    // for ever, and a kill switch that is up with no message lets the game in
    public class AnswerTests : IDisposable
    {
        private const string GatewayKey = "service.LorrorioGameGateway.app.RootUrl";
        private const string KillSwitchKey = "service.LorrorioGameKillswitch.app.RootUrl";

        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"), "IntegrationTestsState");
        private readonly object _gateway = BuildInfo.Datas[GatewayKey];
        private readonly object _killSwitch = BuildInfo.Datas[KillSwitchKey];
        private readonly HttpListener _listener = new HttpListener();
        private volatile string _body;

        public AnswerTests()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _listener.Prefixes.Add(url + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            BuildInfo.Datas[GatewayKey] = url;
            BuildInfo.Datas[KillSwitchKey] = url + "/killswitch";
        }

        public void Dispose()
        {
            BuildInfo.Datas[GatewayKey] = _gateway;
            BuildInfo.Datas[KillSwitchKey] = _killSwitch;
            _listener.Stop();
            UnityEngine.Object.Destroy(_boot.Root);
            UnityEngine.EngineLoop.RunFrame();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes(_body);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        [Fact]
        public void AGameRequestWhoseAnswerIsNoJsonEndsInAnError()
        {
            _body = "<html>Service Unavailable</html>";
            var backend = new LorrorioBackend();
            backend.RefreshConnectIds();
            var request = backend.GetVersion();

            Assert.True(RunUntil(() => !request.MoveNext(), 3000), "the request is still waiting");
            Assert.Equal(ServiceRequestStatusState.Error, request.Status.State);
        }

        [Fact]
        public void AGuestLoginWhoseAnswerHoldsNoAccountEndsInAnError()
        {
            _body = "{}";
            ApplicationContextProxy.Backend.RefreshConnectIds();

            Assert.Equal(ServiceRequestStatusState.Error, Run(LoginService.LoginGuest("guest", "password")).State);
        }

        [Fact]
        public void AKillSwitchUpWithNoMessageLetsTheGameInAndOneWhoseAnswerIsNoJsonEndsInAnError()
        {
            var killSwitch = _boot.Root.GetComponentInChildren<NetworkKillSwitchService>();

            _body = "{\"status\":{\"id\":\"up\",\"name\":\"Up\"},\"message\":null}";
            var up = (MTGPQ.Service.Generic.ServiceRequestStatus<KillSwitchStatus>)Run(killSwitch.KillSwitch());
            Assert.True(up.Payload.IsUp);

            _body = "<html>Service Unavailable</html>";
            Assert.Equal(ServiceRequestStatusState.Error, Run(killSwitch.KillSwitch()).State);
        }
    }
}
