using System.Collections;
using System.Collections.Generic;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using Xunit;

namespace Tests.Flow
{
    public class ContextAndGateTests
    {
        [Fact]
        public void WaitContextCompletesWhenTheContextRegisters()
        {
            var repo = ScriptableObject.CreateInstance<PresentationStateContextRepo>();
            IEnumerator<SplashContext> wait = repo.WaitContext<SplashContext>();
            Assert.True(wait.MoveNext());
            Assert.Null(wait.Current);
            Assert.False(repo.HasContext<SplashContext>());

            var scene = new GameObject("SplashRoot");
            var context = scene.AddComponent<SplashContext>();
            Assert.True(wait.MoveNext());
            Assert.Same(context, wait.Current);
            Assert.Same(scene, context.Root);
            Assert.True(repo.TryGetContext(out SplashContext found));
            Assert.Same(context, found);

            Object.Destroy(scene);
            EngineLoop.RunFrame();
            Assert.Null(repo.GetContext<SplashContext>());
        }

        [Fact]
        public void GateReportsTheFirstEventTriggeredAndResets()
        {
            var dispatcher = ScriptableObject.CreateInstance<GenericPopupEventDispatcher>();
            var gates = new EventGates(dispatcher);
            Assert.Equal(-1, gates.FirstGateId());

            dispatcher.TriggerEvent(GenericPopupEvents.Button1);
            dispatcher.TriggerEvent(GenericPopupEvents.Close);
            Assert.Equal((int)GenericPopupEvents.Button1, gates.FirstGateId());
            Assert.Equal((int)GenericPopupEvents.Button1, gates.GetFirstGateIdAndReset());
            Assert.Equal(-1, gates.FirstGateId());

            dispatcher.TriggerEvent(GenericPopupEvents.Close);
            Assert.Equal((int)GenericPopupEvents.Close, gates.FirstGateId());
            gates.ResetGates();
            Assert.Equal(-1, gates.FirstGateId());
        }
    }
}
