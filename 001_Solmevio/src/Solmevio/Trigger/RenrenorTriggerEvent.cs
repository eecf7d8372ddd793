using System;

namespace Solmevio.Trigger
{
    public class RenrenorTriggerEvent
    {
        private readonly object[] m_vParams;

        public RenrenorTriggerEvent(Enum eEvent, object[] vParams)
        {
            Event = eEvent;
            m_vParams = vParams;
        }

        public Enum Event { get; private set; }

        public bool HasParam<T>(int iIndex)
        {
            return iIndex >= 0 && iIndex < m_vParams.Length && m_vParams[iIndex] is T;
        }

        public T GetParam<T>(int iIndex)
        {
            return HasParam<T>(iIndex) ? (T)m_vParams[iIndex] : default(T);
        }
    }
}
