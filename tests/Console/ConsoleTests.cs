using System.Collections.Generic;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Unity.Debugger;
using UnityEngine;
using Xunit;
using ConsoleLog = Lorrorio.Unity.Debugger.Console;

namespace Tests.Console
{
    public class ConsoleTests
    {
        private static List<string> Lines(ConsoleLog console)
        {
            var lines = new List<string>();
            foreach (IConsoleEvent e in console.Events)
            {
                lines.Add(e.Type + " " + e.Message);
            }
            return lines;
        }

        [Fact]
        public void AttributeCommandsRunThroughTheLocalCommandLine()
        {
            var debugger = new GameObject("Debugger");
            debugger.AddComponent<Lorrorio.Unity.Debugger.Debugger>();
            GUIConsole gui = debugger.AddComponent<GUIConsole>();
            EngineLoop.RunFrame();
            var console = new ConsoleLog();
            UnityConsoleAppender.SetConsole(console);

            var commandLine = new LocalCommandLine();
            commandLine.Execute("app.Id");
            commandLine.Execute("Console.WrapContent false");
            commandLine.Execute("no.such.command");
            commandLine.Execute("app.gui.version maybe");

            Assert.Equal(new[]
            {
                "Local UnityConsoleAppender attached",
                "Info [CMD-IN] app.Id",
                "Info [CMD-OUT] AppId -> " + BuildInfo.AppId,
                "Info [CMD-IN] Console.WrapContent false",
                "Info [CMD-OUT] Toggled 'WrapContent' to False",
                "Info [CMD-IN] no.such.command",
                "Error Unknown command 'no.such.command'",
                "Info [CMD-IN] app.gui.version maybe",
                "Info [CMD-OUT] Unknown argument 'maybe', expected one of: on, off",
            }, Lines(console));
            Assert.False(gui.WrapContent);

            Object.Destroy(debugger);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void CommandPanelFindsTheCommandButtonsOfTheGame()
        {
            var debugger = new GameObject("Debugger");
            debugger.AddComponent<Lorrorio.Unity.Debugger.Debugger>();

            CommandPanel.Group app = CommandPanel.GetRoot().GetChild("App");
            Assert.Equal("app.Id", app.commands["Id"]);
            Assert.Equal("app.android.versioncode", app.GetChild("Android").commands["Version Code"]);
            Assert.Equal("/root/App/Game Info", app.GetChild("Game Info").path);

            Object.Destroy(debugger);
            EngineLoop.RunFrame();
        }

        [Fact]
        public void AnErrorLoggedReachesTheConsoleAsAnError()
        {
            var console = new ConsoleLog();
            UnityConsoleAppender.SetConsole(console);

            Debug.LogError("Deck not found");

            IConsoleEvent last = console.Events[console.Events.Count - 1];
            Assert.Equal(ConsoleEventType.Error, last.Type);
            Assert.Equal("Deck not found", last.Message);
        }
    }
}
