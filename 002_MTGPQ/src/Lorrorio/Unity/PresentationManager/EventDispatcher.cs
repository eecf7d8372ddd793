using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.Unity.PresentationManager
{
    // Shared asset: the states listen to it, the views of the scenes trigger it.
    public abstract class EventDispatcher : ScriptableObject
    {
        private readonly Dictionary<int, UnityEvent> _events = new Dictionary<int, UnityEvent>();

        public object Parameter { get; set; }

        public object ParameterObject
        {
            get { return Parameter; }
            set { Parameter = value; }
        }

        public abstract int[] EventIds { get; }

        public void AddListener(int eventId, UnityAction call)
        {
            UnityEvent unityEvent;
            if (!_events.TryGetValue(eventId, out unityEvent))
            {
                unityEvent = new UnityEvent();
                _events.Add(eventId, unityEvent);
            }
            unityEvent.AddListener(call);
        }

        public void RemoveListener(int eventId, UnityAction call)
        {
            UnityEvent unityEvent;
            if (_events.TryGetValue(eventId, out unityEvent))
            {
                unityEvent.RemoveListener(call);
            }
        }

        public void TriggerEvent(int eventId)
        {
            UnityEvent unityEvent;
            if (_events.TryGetValue(eventId, out unityEvent))
            {
                unityEvent.Invoke();
            }
        }
    }

    public class EventDispatcher<TEnum> : EventDispatcher where TEnum : struct, Enum
    {
        public override int[] EventIds
        {
            get
            {
                Array values = Enum.GetValues(typeof(TEnum));
                int[] ids = new int[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    ids[i] = Convert.ToInt32(values.GetValue(i));
                }
                return ids;
            }
        }

        public void AddListener(TEnum eventType, UnityAction call)
        {
            AddListener(Convert.ToInt32(eventType), call);
        }

        public void RemoveListener(TEnum eventType, UnityAction call)
        {
            RemoveListener(Convert.ToInt32(eventType), call);
        }

        public void TriggerEvent(TEnum eventType)
        {
            TriggerEvent(Convert.ToInt32(eventType));
        }

        public void TriggerEvent(string eventName)
        {
            TriggerEvent((TEnum)Enum.Parse(typeof(TEnum), eventName));
        }
    }
}
