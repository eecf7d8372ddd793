using System;
using System.Collections.Generic;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
    public class StartTests : IDisposable
    {
        private readonly Boot _boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));

        public void Dispose()
        {
            UnityEngine.Object.Destroy(_boot.Root);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void BootEntersSplashWaitsItsTimeAndLeavesForItsParentsNextState()
        {
            var main = _boot.Presentations["Main"].Presentation;
            var entered = new List<string>();
            float splashEntered = -1, splashLeft = -1;
            for (int frame = 0; frame < 400; frame++)
            {
                EngineLoop.RunFrame();
                string state = main.GetCurrentStateName();
                if (state != null && (entered.Count == 0 || entered[entered.Count - 1] != state))
                {
                    entered.Add(state);
                    if (state == "SplashState") splashEntered = Time.time;
                    else if (splashEntered >= 0 && splashLeft < 0) splashLeft = Time.time;
                }
            }

            Assert.Equal(new[] { "RootState", "SplashState", "RootState", "SelectBuildInfoState", "RootState", "KillSwitchState" }, entered.GetRange(0, 6));
            Assert.InRange(splashLeft - splashEntered, 7f, 7.5f);
        }
    }
}
