using System;
using System.IO;
using AutomatedTests.Scripts;
using Lorrorio.Unity.BuildTools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The runner of the game's own test scripts (AutomatedTests): the game enters IntegrationTestsState instead of the
    /// boot, the test scene's object holds a TestContext (its values from testcontext.json) and the script, and frames
    /// run until the script passes, fails or runs out of time. The scripts the test scene ran before it (testscene.json:
    /// the guest account made and logged in, its tutorial played...) run first on the same objects, each to its pass; an
    /// entry "/control/... [body]" is what the test server held (a guild, the rewards of a referral, the player's planeswalker
    /// and deck...), posted to the server's stand-in.
    /// </summary>
    public static class TestRunner
    {
        public const int kMaxFrames = 30 * 120;

        private static readonly System.Net.Http.HttpClient s_control = new System.Net.Http.HttpClient();

        public static IntegrationTest.TestResult Run(string scriptName, out string message)
        {
            Type script = typeof(TestContext).Assembly.GetType("AutomatedTests.Scripts.Tests." + scriptName);
            if (script == null)
            {
                message = "no test script " + scriptName;
                return IntegrationTest.TestResult.Failed;
            }
            Boot boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"), "IntegrationTestsState");
            GameObject scene = new GameObject(scriptName);
            TestContext context = scene.AddComponent<TestContext>();
            JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "testcontext.json")), context);
            JToken before = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "testscene.json")))[scriptName];
            IntegrationTest.TestResult result = IntegrationTest.TestResult.Passed;
            message = null;
            foreach (string name in before != null ? before.ToObject<string[]>() : new string[0])
            {
                if (name.StartsWith("/control/"))
                {
                    Uri root = new Uri(BuildInfo.Datas["service.LorrorioGameGateway.app.RootUrl"].ToString());
                    // "{GuestId}": the value of the context's field
                    // "{GuestId}": the value of the context's field; after a space, the body posted
                    string[] control = System.Text.RegularExpressions.Regex.Replace(name, "{(\\w+)}", field => Convert.ToString(typeof(TestContext).GetField(field.Groups[1].Value).GetValue(context))).Split(' ', 2);
                    s_control.PostAsync(root.GetLeftPart(UriPartial.Authority) + control[0], new System.Net.Http.StringContent(control.Length > 1 ? control[1] : string.Empty)).Result.EnsureSuccessStatusCode();
                    continue;
                }
                result = RunScript(scene, script.Assembly.GetType("AutomatedTests.Scripts.Tests." + name), out message);
                if (result != IntegrationTest.TestResult.Passed)
                {
                    message = name + " before it: " + message;
                    break;
                }
            }
            if (result == IntegrationTest.TestResult.Passed)
            {
                result = RunScript(scene, script, out message);
            }
            UnityEngine.Object.Destroy(scene);
            UnityEngine.Object.Destroy(boot.Root);
            EngineLoop.RunFrame();
            return result;
        }

        private static IntegrationTest.TestResult RunScript(GameObject scene, Type script, out string message)
        {
            IntegrationTest.Reset();
            scene.AddComponent(script);
            for (int frame = 0; frame < kMaxFrames && IntegrationTest.Result == IntegrationTest.TestResult.Running; frame++)
            {
                EngineLoop.RunFrame();
                // Answers from the network take real time
                System.Threading.Thread.Sleep(1);
            }
            message = IntegrationTest.Result == IntegrationTest.TestResult.Running ? "timed out" : IntegrationTest.Message;
            return IntegrationTest.Result == IntegrationTest.TestResult.Running ? IntegrationTest.TestResult.Failed : IntegrationTest.Result;
        }
    }
}
