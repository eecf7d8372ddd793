// Unity engine stand-in: the frame loop (Time, Start, Update, coroutines, LateUpdate, end of frame, destroys) and the object registry.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameStep = 1f / 30f;

        internal enum Phase { Idle, Update, Coroutines, LateUpdate, EndOfFrame }

        internal static Phase CurrentPhase = Phase.Idle;
        internal static readonly List<Transform> Roots = new List<Transform>();
        static readonly List<MonoBehaviour> enabledBehaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<AsyncOperation> asyncOperations = new List<AsyncOperation>();
        internal static readonly List<Object> LooseObjects = new List<Object>();

        static bool initializersRun;
        static int mainThreadId = -1;
        static readonly MainThreadContext mainThreadContext = new MainThreadContext();

        // The main thread is the first that uses the engine (creates an object or runs a frame). As in the engine, its
        // synchronization context (where it has none of its own) runs what other threads post to it during a frame.
        static void ClaimMainThread()
        {
            if (mainThreadId >= 0) return;
            mainThreadId = Environment.CurrentManagedThreadId;
            if (SynchronizationContext.Current == null) SynchronizationContext.SetSynchronizationContext(mainThreadContext);
        }

        internal static bool IsMainThread
        {
            get { return mainThreadId < 0 || mainThreadId == Environment.CurrentManagedThreadId; }
        }

        public static void RunFrame()
        {
            ClaimMainThread();
            if (!initializersRun)
            {
                initializersRun = true;
                RunInitializeOnLoadMethods();
            }
            Time.Advance(FrameStep);
            CurrentPhase = Phase.Update;
            RunPendingStarts();
            foreach (MonoBehaviour mb in enabledBehaviours.ToArray())
                if (mb.enableCalled && mb.startCalled && !mb.isDestroyed)
                    LifecycleMethods.Call(mb, "Update");
            mainThreadContext.RunPosted();
            CurrentPhase = Phase.Coroutines;
            Coroutines.ResumeAfterUpdate();
            foreach (AsyncOperation op in asyncOperations.ToArray())
                if (op.StepFrame()) asyncOperations.Remove(op);
            CurrentPhase = Phase.LateUpdate;
            foreach (MonoBehaviour mb in enabledBehaviours.ToArray())
                if (mb.enableCalled && mb.startCalled && !mb.isDestroyed)
                    LifecycleMethods.Call(mb, "LateUpdate");
            CurrentPhase = Phase.EndOfFrame;
            Coroutines.ResumeEndOfFrame();
            RunPendingDestroys();
            CurrentPhase = Phase.Idle;
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        // Runs frames until the condition holds or maxFrames ran; answers whether the condition holds.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame();
            }
            return condition();
        }

        // Calls the game's static [RuntimeInitializeOnLoadMethod] methods once, before the first frame.
        static void RunInitializeOnLoadMethods()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.GetName().Name != "Assembly-CSharp") continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t == null) continue;
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false) || m.GetParameters().Length != 0 || m.ContainsGenericParameters) continue;
                        try { m.Invoke(null, null); }
                        catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                    }
                }
            }
        }

        static void RunPendingStarts()
        {
            while (pendingStarts.Count > 0)
            {
                MonoBehaviour[] batch = pendingStarts.ToArray();
                pendingStarts.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.startPending = false;
                    if (mb.startCalled || mb.isDestroyed || !mb.enableCalled) continue;
                    mb.startCalled = true;
                    LifecycleMethods.CallStart(mb);
                }
            }
        }

        static void RunPendingDestroys()
        {
            if (pendingDestroys.Count == 0) return;
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = 0; i < pendingDestroys.Count; i++)
                if (pendingDestroys[i].Value <= Time.time) { due.Add(pendingDestroys[i]); pendingDestroys.RemoveAt(i); i--; }
            foreach (KeyValuePair<Object, float> entry in due)
                if (!entry.Key.isDestroyed) DestroyNow(entry.Key);
        }

        internal static void AddAsyncOperation(AsyncOperation op) { asyncOperations.Add(op); }

        internal static void RegisterGameObject(GameObject go)
        {
            ClaimMainThread();
            Roots.Add(go.transform);
        }

        internal static void AddRoot(Transform t) { if (!Roots.Contains(t)) Roots.Add(t); }

        internal static void RemoveRoot(Transform t) { Roots.Remove(t); }

        internal static int RootIndex(Transform t) { return Roots.IndexOf(t); }

        internal static List<GameObject> AllGameObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform root in Roots.ToArray()) Collect(root, list);
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            if (t.owner == null || t.owner.isDestroyed) return;
            list.Add(t.owner);
            foreach (Transform c in t.children) Collect(c, list);
        }

        internal static IEnumerable<Object> AllLooseObjects()
        {
            LooseObjects.RemoveAll(o => o.isDestroyed);
            return LooseObjects.ToArray();
        }

        // Objects of the hierarchy under go (go included) whose activity follows go's, parents first.
        static void CollectAffected(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.transform.children)
                if (c.owner.activeSelfFlag) CollectAffected(c.owner, list);
        }

        internal static void OnComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && c.owner.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (mb.isDestroyed) return;
            if (!mb.awakeCalled)
            {
                mb.awakeCalled = true;
                LifecycleMethods.Call(mb, "Awake");
            }
            if (mb.enabled && !mb.enableCalled && !mb.isDestroyed && mb.owner.activeInHierarchy) Enable(mb);
        }

        static void Enable(MonoBehaviour mb)
        {
            mb.enableCalled = true;
            enabledBehaviours.Add(mb);
            LifecycleMethods.Call(mb, "OnEnable");
            if (!mb.startCalled && !mb.startPending && mb.enableCalled)
            {
                mb.startPending = true;
                pendingStarts.Add(mb);
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            enabledBehaviours.Remove(mb);
            LifecycleMethods.Call(mb, "OnDisable");
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.isDestroyed || mb.owner == null || !mb.owner.activeInHierarchy) return;
            if (b.enabled)
            {
                if (!mb.awakeCalled) Activate(mb);
                else if (!mb.enableCalled) Enable(mb);
            }
            else Disable(mb);
        }

        internal static void OnHierarchyActiveChanged(GameObject go, bool active)
        {
            List<GameObject> affected = new List<GameObject>();
            CollectAffected(go, affected);
            foreach (GameObject g in affected)
            {
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.isDestroyed) continue;
                    if (active)
                    {
                        if (g.activeInHierarchy) Activate(mb);
                    }
                    else
                    {
                        if (!g.activeInHierarchy)
                        {
                            Disable(mb);
                            Coroutines.StopAll(mb);
                        }
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            foreach (KeyValuePair<Object, float> e in pendingDestroys)
                if (ReferenceEquals(e.Key, obj)) return;
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    if (c.owner != null && !c.owner.isDestroyed) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
                }
                DestroyComponent(c, true);
                return;
            }
            obj.DestroyInternal();
            LooseObjects.Remove(obj);
        }

        static void DestroyComponent(Component c, bool detach)
        {
            if (c.isDestroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Disable(mb);
                Coroutines.StopAll(mb);
                if (mb.awakeCalled) LifecycleMethods.Call(mb, "OnDestroy");
                Coroutines.StopAll(mb);
            }
            c.DestroyInternal();
            if (detach && c.owner != null) c.owner.components.Remove(c);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.isDestroyed) return;
            List<GameObject> tree = new List<GameObject>();
            CollectTree(go, tree);
            if (go.activeInHierarchy)
                foreach (GameObject g in tree)
                {
                    if (!g.activeInHierarchy) continue;
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.isDestroyed) { Disable(mb); Coroutines.StopAll(mb); }
                }
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray())
                    if (!(c is Transform)) DestroyComponent(c, false);
            Transform t = go.transform;
            if (t.parentTransform != null) t.parentTransform.children.Remove(t);
            else Roots.Remove(t);
            foreach (GameObject g in tree)
            {
                g.transform.DestroyInternal();
                g.DestroyInternal();
            }
        }

        static void CollectTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform c in go.transform.children) CollectTree(c.owner, list);
        }

        // Runs Awake/OnEnable on a freshly built (cloned) hierarchy, as activation would.
        internal static void ActivateNew(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            List<GameObject> affected = new List<GameObject>();
            CollectAffected(go, affected);
            foreach (GameObject g in affected)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && g.activeInHierarchy) Activate(mb);
        }
    }

    // The main thread's synchronization context: what is posted to it waits for the next frame.
    sealed class MainThreadContext : SynchronizationContext
    {
        readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> posted = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

        public override void Post(SendOrPostCallback d, object state)
        {
            posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
        }

        internal void RunPosted()
        {
            KeyValuePair<SendOrPostCallback, object> work;
            while (posted.TryDequeue(out work)) work.Key(work.Value);
        }
    }
}
