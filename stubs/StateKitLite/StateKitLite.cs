// Prime31 StateKitLite replacement: a MonoBehaviour state machine over an enum; the subclass's <State>_Enter, <State>_Tick and <State>_Exit methods are found by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Prime31.StateKitLite
{
    public class StateKitLite<TEnum> : MonoBehaviour where TEnum : struct, Enum
    {
        private class StateMethods
        {
            public System.Action Enter;
            public System.Action Tick;
            public System.Action Exit;
        }

        private readonly Dictionary<TEnum, StateMethods> m_states = new Dictionary<TEnum, StateMethods>();
        private TEnum m_currentState;
        private StateMethods m_current;

        public float elapsedTimeInState { get; private set; }

        // Setting it enters that state, as the machine's first.
        public TEnum initialState
        {
            set { ChangeState(value); }
        }

        // Setting it exits the current state and enters the new one; setting the current state again does nothing.
        public TEnum currentState
        {
            get { return m_currentState; }
            set
            {
                if (m_current != null && EqualityComparer<TEnum>.Default.Equals(m_currentState, value))
                    return;
                ChangeState(value);
            }
        }

        protected virtual void Update()
        {
            elapsedTimeInState += Time.deltaTime;
            if (m_current != null && m_current.Tick != null)
                m_current.Tick();
        }

        private void ChangeState(TEnum state)
        {
            if (m_current != null && m_current.Exit != null)
                m_current.Exit();

            m_currentState = state;
            m_current = GetMethods(state);
            elapsedTimeInState = 0f;

            if (m_current.Enter != null)
                m_current.Enter();
        }

        private StateMethods GetMethods(TEnum state)
        {
            StateMethods methods;
            if (!m_states.TryGetValue(state, out methods))
            {
                methods = new StateMethods();
                methods.Enter = FindMethod(state + "_Enter");
                methods.Tick = FindMethod(state + "_Tick");
                methods.Exit = FindMethod(state + "_Exit");
                m_states[state] = methods;
            }
            return methods;
        }

        private System.Action FindMethod(string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (m != null)
                    return (System.Action)Delegate.CreateDelegate(typeof(System.Action), this, m);
            }
            return null;
        }
    }
}
