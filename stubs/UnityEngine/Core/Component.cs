// Unity engine stand-in: Component and Behaviour (attached to a GameObject; enabled state).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner != null ? owner.transform : null; } }

        internal override string GetName() { return owner != null ? owner.name : base.GetName(); }

        internal override void SetName(string value)
        {
            if (owner != null) owner.name = value; else base.SetName(value);
        }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                EngineLoop.OnEnabledChanged(this);
            }
        }

        internal void SetEnabledSilently(bool value) { enabledFlag = value; }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && !isDestroyed && owner != null && owner.activeInHierarchy; }
        }
    }
}
