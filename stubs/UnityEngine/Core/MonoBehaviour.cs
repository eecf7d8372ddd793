// Unity engine stand-in: MonoBehaviour (script base: coroutines, lifecycle state).
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awakeCalled;
        internal bool enableCalled;
        internal bool startCalled;
        internal bool startPending;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (isDestroyed || owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }));
        }

        public void StopCoroutine(IEnumerator routine) { Coroutines.Stop(this, routine); }

        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }

        public void StopAllCoroutines() { Coroutines.StopAll(this); }
    }
}
