using System;
using System.Collections.Generic;

namespace Solmevio.Trigger
{
    // The listeners of each event: TriggerEvent calls those of its event with the parameters it was given.
    public static class RenrenorTriggerManager
    {
        private static readonly Dictionary<Enum, List<Action<RenrenorTriggerEvent>>> s_dListeners = new Dictionary<Enum, List<Action<RenrenorTriggerEvent>>>();

        public static void AddEvent(Enum eEvent, Action<RenrenorTriggerEvent> pListener)
        {
            List<Action<RenrenorTriggerEvent>> lListeners;
            if (!s_dListeners.TryGetValue(eEvent, out lListeners))
            {
                lListeners = new List<Action<RenrenorTriggerEvent>>();
                s_dListeners.Add(eEvent, lListeners);
            }
            lListeners.Add(pListener);
        }

        public static void RemoveEvent(Enum eEvent, Action<RenrenorTriggerEvent> pListener)
        {
            List<Action<RenrenorTriggerEvent>> lListeners;
            if (s_dListeners.TryGetValue(eEvent, out lListeners))
            {
                lListeners.Remove(pListener);
            }
        }

        // Removes every listener that is a method of pTarget
        public static void RemoveEvent(object pTarget)
        {
            foreach (List<Action<RenrenorTriggerEvent>> lListeners in s_dListeners.Values)
            {
                lListeners.RemoveAll(pListener => pListener.Target == pTarget);
            }
        }

        public static void TriggerEvent(Enum eEvent, params object[] vParams)
        {
            List<Action<RenrenorTriggerEvent>> lListeners;
            if (!s_dListeners.TryGetValue(eEvent, out lListeners))
            {
                return;
            }
            RenrenorTriggerEvent pEvent = new RenrenorTriggerEvent(eEvent, vParams);
            foreach (Action<RenrenorTriggerEvent> pListener in lListeners.ToArray())
            {
                pListener(pEvent);
            }
        }
    }
}
