// Unity engine stand-in: finds and calls the scripts' message methods (Awake, Start, Update...) by reflection, cached per type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class LifecycleMethods
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        // The most derived method of that name without parameters, else (for SendMessage) with one parameter.
        static MethodInfo Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo m;
            if (cache.TryGetValue(key, out m)) return m;
            m = Find(type, name, 0) ?? Find(type, name, 1);
            cache[key] = m;
            return m;
        }

        static MethodInfo Find(Type type, string name, int parameterCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(Flags))
                    if (candidate.Name == name && !candidate.IsGenericMethodDefinition && candidate.GetParameters().Length == parameterCount)
                        return candidate;
            return null;
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, object arg)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                return m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target);
                return null;
            }
        }

        internal static void Call(MonoBehaviour target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Invoke(target, m, null);
        }

        internal static void CallStart(MonoBehaviour target)
        {
            MethodInfo m = Find(target.GetType(), "Start");
            if (m == null || m.GetParameters().Length != 0) return;
            object result = Invoke(target, m, null);
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !target.isDestroyed && target.gameObject.activeInHierarchy)
                Coroutines.Start(target, routine);
        }

        internal static bool SendMessage(MonoBehaviour target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            object result = Invoke(target, m, value);
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !target.isDestroyed && target.gameObject.activeInHierarchy)
                Coroutines.Start(target, routine);
            return true;
        }
    }
}
