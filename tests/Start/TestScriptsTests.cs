using System.Collections.Generic;
using System.Linq;
using AutomatedTests.Scripts;
using Host;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// The game's own test scripts that are in the build, each run by the start's runner against the game server's stand-in
    /// </summary>
    public class TestScriptsTests
    {
        public static IEnumerable<object[]> Scripts()
        {
            return typeof(TestContext).Assembly.GetTypes()
                .Where(t => t.Namespace == "AutomatedTests.Scripts.Tests" && typeof(UnityEngine.MonoBehaviour).IsAssignableFrom(t))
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
