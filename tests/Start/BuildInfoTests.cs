using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Host;
using Lorrorio.Unity.BuildTools;
using MTGPQ.Service;
using MTGPQ.Utilities;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// A build info of another server chosen on the device: the boot's SelectBuildInfoState loads it and the services follow it
    /// </summary>
    public class BuildInfoTests : IDisposable
    {
        private const string kGatewayKey = "service.LorrorioGameGateway.app.RootUrl";
        private readonly object _shippedGateway = BuildInfo.Datas[kGatewayKey];
        private readonly HttpListener _otherServer = new HttpListener();
        private readonly List<string> _requests = new List<string>();
        private Boot _boot;

        public void Dispose()
        {
            GameUtility.SetCustomBuildInfo(null);
            BuildInfo.UpdateData(new Dictionary<string, object> { { kGatewayKey, _shippedGateway } });
            ApplicationContextProxy.Backend.RefreshConnectIds();
            _otherServer.Close();
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        // Another server on this machine: it answers every request with a version and remembers its path
        private void StartOtherServer(string sUrl)
        {
            _otherServer.Prefixes.Add(sUrl + "/");
            _otherServer.Start();
            _otherServer.BeginGetContext(Answer, null);
        }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context = _otherServer.EndGetContext(result);
            lock (_requests)
            {
                _requests.Add(context.Request.Url.AbsolutePath);
            }
            byte[] body = Encoding.UTF8.GetBytes("{\"dataVersion\":\"1.0.0.1\",\"serverVersion\":\"1.0.0\"}");
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        [Fact]
        public void ACustomBuildInfoChosenOnTheDevicePointsTheServicesAtItsServer()
        {
            StartOtherServer("http://127.0.0.1:8799");
            string sFile = Path.Combine(Path.GetTempPath(), "custom-buildinfo.json");
            File.WriteAllText(sFile, "{\"" + kGatewayKey + "\": \"http://127.0.0.1:8799\"}");
            GameUtility.SetCustomBuildInfo("file://" + sFile);

            _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
            var main = _boot.Presentations["Main"].Presentation;
            Assert.True(EngineLoop.RunUntil(() => main.GetCurrentStateName() == "KillSwitchState", 1000));

            IEnumerator<IServiceRequestStatus> request = VersionService.InitializeVersion();
            while (request.MoveNext())
            {
                EngineLoop.RunFrame();
            }
            Assert.Equal(ServiceRequestStatusState.Success, request.Current.State);
            lock (_requests)
            {
                Assert.Contains("/game/version", _requests);
            }
        }
    }
}
