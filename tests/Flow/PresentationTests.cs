using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;
using Xunit;

namespace Tests.Flow
{
    public class PresentationTests
    {
        private class ScriptedState : PresentationStateImplementation
        {
            public static readonly List<string> Log = new List<string>();
            public readonly Queue<string[]> Paths = new Queue<string[]>();
            public string ReturnName;

            private IEnumerator<FlowExecutionStatus> Record(string step)
            {
                var status = new FlowExecutionStatus();
                while (true)
                {
                    yield return status.SetReady();
                    Log.Add(step + " " + name);
                    yield return status.SetBreak();
                }
            }

            public override IEnumerator<FlowExecutionStatus> Preload() => Record("enter");
            public override IEnumerator<FlowExecutionStatus> Exit() => Record("exit");
            public override IEnumerator<FlowExecutionStatus> GainFocus() => Record("focus");
            public override IEnumerator<FlowExecutionStatus> LoseFocus() => Record("blur");

            public override IEnumerator<FlowExecutionStatus> CheckTransition()
            {
                var status = new FlowExecutionStatus();
                while (true)
                {
                    yield return status.SetReady();
                    if (Paths.Count > 0)
                    {
                        var target = new RelativeTarget().SetName(ReturnName).SetPath(false, Presentation.StatesGuid, Paths.Dequeue());
                        target.AddData("Tab", Presentation.GetParameter<int>("Tab"));
                        yield return status.SetReturn(target);
                    }
                    yield return status.SetRestart();
                }
            }
        }

        private class Caller : MonoBehaviour
        {
            public Target Result;

            public IEnumerator Run(PresentationHostComponent host)
            {
                IEnumerator<Target> run = RunSubPresentation.Create(host).AddParameter("Tab", 2).Run("Top", "A");
                yield return run;
                Result = run.Current;
            }
        }

        private static ScriptedState AddState(Transform parent, string name)
        {
            var gameObject = new GameObject(name);
            gameObject.transform.SetParent(parent);
            return gameObject.AddComponent<ScriptedState>();
        }

        [Fact]
        public void TargetsLeadToParentSiblingAgainAndChildAndTheSubPresentationReturnsItsTarget()
        {
            ScriptedState.Log.Clear();
            var root = new GameObject("Presentation");
            var host = root.AddComponent<PresentationHostComponent>();
            ScriptedState top = AddState(root.transform, "Top");
            ScriptedState a = AddState(top.transform, "A");
            ScriptedState b = AddState(top.transform, "B");
            AddState(b.transform, "B1").Paths.Enqueue(new[] { ".." });
            a.Paths.Enqueue(new[] { "..", "B" });
            b.Paths.Enqueue(new[] { "..", "~B" });
            b.Paths.Enqueue(new[] { "B1" });
            b.Paths.Enqueue(new[] { "..", ".." });
            b.ReturnName = "Done";
            var caller = root.AddComponent<Caller>();

            caller.StartCoroutine(caller.Run(host));
            EngineLoop.RunFrames(100);

            Assert.Equal(new[]
            {
                "enter Top", "enter A",
                "exit A", "enter B",
                "exit B", "enter B",
                "blur B", "enter B1",
                "exit B1", "focus B",
                "exit B", "exit Top"
            }, ScriptedState.Log);
            Assert.Equal("Done", caller.Result.Name);
            Assert.Equal(2, caller.Result.GetData<int>("Tab"));
            Assert.Equal("Done", host.Presentation.ActiveTargetName);
            Assert.Null(host.Presentation.GetCurrentStateName());
            Object.Destroy(root);
            EngineLoop.RunFrame();
        }
    }
}
