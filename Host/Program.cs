using System;
using System.Collections.Generic;
using System.IO;
using Lorrorio.Unity.Debugger;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The start: builds the boot objects, then runs frames and prints each state a presentation enters;
    /// then types each command given into the debug console.
    /// Usage: Host [frames] [command ...] (default: 600 frames, 20 seconds of game time);
    /// Host test ScriptName runs one of the game's test scripts (see TestRunner) and exits 1 unless it passed.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "test")
            {
                string message;
                IntegrationTest.TestResult result = TestRunner.Run(args[1], out message);
                System.Console.WriteLine(string.Format("{0}: {1}{2}", args[1], result, message != null ? " (" + message + ")" : string.Empty));
                return result == IntegrationTest.TestResult.Passed ? 0 : 1;
            }
            int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
            Boot boot = Boot.Create(Path.Combine(AppContext.BaseDirectory, "states.json"));
            Dictionary<string, string> current = new Dictionary<string, string>();
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            for (int frame = 0; frame < frames; frame++)
            {
                // A frame each FrameStep of real time, as a device would: answers from the network take real time.
                int wait = (int)(frame * EngineLoop.FrameStep * 1000 - clock.ElapsedMilliseconds);
                if (wait > 0)
                {
                    System.Threading.Thread.Sleep(wait);
                }
                EngineLoop.RunFrame();
                foreach (KeyValuePair<string, Lorrorio.Unity.PresentationManager.PresentationHostComponent> presentation in boot.Presentations)
                {
                    string state = presentation.Value.Presentation.GetCurrentStateName();
                    string previous;
                    current.TryGetValue(presentation.Key, out previous);
                    if (state != previous)
                    {
                        current[presentation.Key] = state;
                        System.Console.WriteLine(string.Format("[{0:0.00}s] {1}: {2}", Time.time, presentation.Key, state ?? "(done)"));
                    }
                }
            }
            LocalCommandLine commandLine = new LocalCommandLine();
            for (int i = 1; i < args.Length; i++)
            {
                commandLine.Execute(args[i]);
            }
            return 0;
        }
    }
}
