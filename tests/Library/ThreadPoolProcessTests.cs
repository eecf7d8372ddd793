using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Solmevio.Threading;
using Xunit;

namespace Tests.Library
{
    public class ThreadPoolProcessTests
    {
        [Fact]
        public void SeveralThreadsGiveEveryResultAndComplete()
        {
            int[] vSource = Enumerable.Range(1, 40).ToArray();
            var lProgress = new List<float>();
            ThreadPoolProcessController<int, int> pCompleted = null;
            var pController = new ThreadPoolProcessController<int, int>(3, vSource, i => i * i, f => lProgress.Add(f));
            pController.SetOnComplete(p => pCompleted = p);

            pController.Start();
            pController.WaitFinish();

            Assert.Equal(vSource.Select(i => i * i).OrderBy(i => i), pController.GetResults().OrderBy(i => i));
            Assert.Equal(1.0f, pController.GetProgress());
            Assert.Equal(1.0f, lProgress.Last());
            Assert.Same(pController, pCompleted);
            Assert.False(pController.IsRunning());
        }

        [Fact]
        public void AnItemThatThrowsIsLeftOut()
        {
            string[] vSource = { "a", "bb", null, "dddd" };
            var pController = new ThreadPoolProcessController<string, int>(2, vSource, s => s.Length);

            pController.Start();
            pController.WaitFinish();

            Assert.Equal(new[] { 1, 2, 4 }, pController.GetResults().OrderBy(i => i));
        }

        [Fact]
        public void DumpWhileRunningNamesNoItemPastTheSourcesEnd()
        {
            var pController = new ThreadPoolProcessController<int, int>(1, new[] { 1, 2 }, i => i);

            pController.Start();
            Assert.True(SpinWait.SpinUntil(() => pController.GetProgress() >= 1.0f, 3000));

            Assert.True(pController.IsRunning());
            Assert.StartsWith("Thread 0 processing []", pController.Dump());
            pController.WaitFinish();
        }
    }
}
