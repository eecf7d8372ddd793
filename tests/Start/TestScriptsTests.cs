using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutomatedTests.Scripts;
using Host;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// The game's own test scripts that are in the build and start from their Start, each run by the start's runner against the game server's stand-in
    /// </summary>
    public class TestScriptsTests
    {
        // The scripts that cannot pass here (README): a product of the app store bought, the admin server logged in to
        private static readonly string[] s_notHere = { "TestBuyBoosterSuccess", "TestBuyBoosterOutOfCurrency", "TestLoginGodfather" };

        public static IEnumerable<object[]> Scripts()
        {
            return typeof(TestContext).Assembly.GetTypes()
                .Where(t => t.Namespace == "AutomatedTests.Scripts.Tests" && typeof(UnityEngine.MonoBehaviour).IsAssignableFrom(t))
                .Where(t => t.GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null && !s_notHere.Contains(t.Name))
                .Select(t => new object[] { t.Name });
        }

        [Theory]
        [MemberData(nameof(Scripts))]
        public void TheScriptPasses(string scriptName)
        {
            string message;
            Assert.Equal(IntegrationTest.TestResult.Passed, TestRunner.Run(scriptName, out message));
        }
    }
}
