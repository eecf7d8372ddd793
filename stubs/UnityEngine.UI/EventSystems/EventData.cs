// Unity engine stand-in: event data passed to UI event handlers (BaseEventData, PointerEventData).
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        private bool m_Used;

        public BaseEventData(EventSystem eventSystem) { }

        public virtual bool used
        {
            get { return m_Used; }
        }

        public virtual void Use()
        {
            m_Used = true;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }
}
