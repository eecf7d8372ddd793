// Unity engine stand-in: coroutines (Coroutine, yield instructions, the scheduler resuming them each frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal bool done;
        internal int resumeFrame;
        internal float resumeTime;
        internal int endOfFrameFrame = -1;
        internal object waitingOn;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float waitUntil = -1f;

        public float waitTime { get; set; }

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0f) waitUntil = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < waitUntil) return true;
                waitUntil = -1f;
                return false;
            }
        }

        public override void Reset() { waitUntil = -1f; }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            co.stack.Push(routine);
            running.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.waitingOn = null;
            co.endOfFrameFrame = -1;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    Finish(co);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                Wait(co, y);
                return;
            }
        }

        static void Wait(Coroutine co, object y)
        {
            co.resumeFrame = Time.frameCount + 1;
            co.resumeTime = 0f;
            if (y is WaitForSeconds ws)
            {
                co.resumeTime = Time.time + ws.seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                co.endOfFrameFrame = EngineLoop.CurrentPhase == EngineLoop.Phase.EndOfFrame || EngineLoop.CurrentPhase == EngineLoop.Phase.Idle
                    ? Time.frameCount + 1 : Time.frameCount;
            }
            else if (y is Coroutine other)
            {
                if (!other.done)
                {
                    co.waitingOn = other;
                    other.waiters.Add(co);
                }
            }
            else if (y is AsyncOperation op)
            {
                if (!op.isDone) co.waitingOn = op;
            }
        }

        static void Finish(Coroutine co)
        {
            if (co.done) return;
            co.done = true;
            co.stack.Clear();
            running.Remove(co);
            Coroutine[] waiters = co.waiters.ToArray();
            co.waiters.Clear();
            foreach (Coroutine w in waiters)
                if (!w.done && ReferenceEquals(w.waitingOn, co)) Step(w);
        }

        internal static void ResumeAfterUpdate()
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done || co.endOfFrameFrame >= 0) continue;
                if (co.waitingOn is Coroutine) continue;
                if (co.waitingOn is AsyncOperation op)
                {
                    if (op.isDone) Step(co);
                    continue;
                }
                if (Time.frameCount >= co.resumeFrame && Time.time >= co.resumeTime) Step(co);
            }
        }

        internal static void ResumeEndOfFrame()
        {
            foreach (Coroutine co in running.ToArray())
                if (!co.done && co.endOfFrameFrame >= 0 && co.endOfFrameFrame <= Time.frameCount) Step(co);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine co in running.ToArray())
                if (ReferenceEquals(co.owner, owner) && ReferenceEquals(co.routine, routine)) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine.owner, owner)) Finish(routine);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running.ToArray())
                if (ReferenceEquals(co.owner, owner)) Finish(co);
        }
    }
}
