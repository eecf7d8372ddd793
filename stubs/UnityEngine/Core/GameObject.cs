// Unity engine stand-in: GameObject (components, activation, tag/layer, find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        Transform transformComponent;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, null) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = false;
            if (components != null)
                foreach (Type t in components)
                    if (t == typeof(RectTransform)) rect = true;
            transformComponent = rect ? new RectTransform() : new Transform();
            transformComponent.owner = this;
            this.components.Add(transformComponent);
            EngineLoop.RegisterGameObject(this);
            if (components != null)
                foreach (Type t in components)
                    if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        // Used by the cloner: a GameObject with a given transform type, inactive until set up.
        // An asset (a loaded prefab) is kept out of the scene: never active in the hierarchy, never found.
        internal GameObject(string name, Type transformType, bool active, bool asset = false)
        {
            this.name = name;
            activeSelfFlag = active;
            isAsset = asset;
            transformComponent = (Transform)Activator.CreateInstance(transformType, true);
            transformComponent.owner = this;
            components.Add(transformComponent);
            if (!asset) EngineLoop.RegisterGameObject(this);
        }

        public Transform transform { get { return transformComponent; } }

        public GameObject gameObject { get { return this; } }

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (isDestroyed) return false;
                for (Transform t = transformComponent; t != null; t = t.parentTransform)
                    if (!t.owner.activeSelfFlag || t.owner.isAsset) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || isDestroyed) return;
            bool wasActive = activeInHierarchy;
            activeSelfFlag = value;
            bool nowActive = activeInHierarchy;
            if (wasActive != nowActive) EngineLoop.OnHierarchyActiveChanged(this, nowActive);
        }

        internal void ReplaceTransform(Transform t)
        {
            components[components.IndexOf(transformComponent)] = t;
            transformComponent = t;
            t.owner = this;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (isDestroyed) return null;
            if (componentType == typeof(RectTransform) && !(transformComponent is RectTransform))
            {
                RectTransform rt = new RectTransform();
                rt.CopyFrom(transformComponent);
                Transform old = transformComponent;
                ReplaceTransform(rt);
                old.ReplacedBy(rt);
                return rt;
            }
            if (typeof(Transform).IsAssignableFrom(componentType)) return transformComponent;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && GetComponent(req) == null) AddComponent(req);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            EngineLoop.OnComponentAdded(c);
            return c;
        }

        internal void AddComponentNoLifecycle(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        static bool Alive(Component c) { return !c.isDestroyed; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (Alive(c) && c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (Alive(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (Alive(c) && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (Alive(c) && c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, list, true);
            return list.Count > 0 ? (T)(object)list[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, list, false);
            T[] result = new T[list.Count];
            for (int i = 0; i < list.Count; i++) result[i] = (T)(object)list[i];
            return result;
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> list, bool firstOnly)
        {
            if (isDestroyed || (!includeInactive && !activeInHierarchy)) return;
            foreach (Component c in components)
                if (Alive(c) && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                    if (firstOnly) return;
                }
            foreach (Transform child in transformComponent.children.ToArray())
            {
                child.owner.CollectInChildren(type, includeInactive, list, firstOnly);
                if (firstOnly && list.Count > 0) return;
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transformComponent; t != null; t = t.parentTransform)
            {
                if (!t.owner.activeInHierarchy) continue;
                T c = t.owner.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.isDestroyed) continue;
                if (LifecycleMethods.SendMessage(mb, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            string[] parts = path.Split('/');
            foreach (GameObject go in EngineLoop.AllGameObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parentTransform;
                    if (t == null || t.owner.name != parts[i]) { ok = false; break; }
                }
                if (ok && (!rooted || t.parentTransform == null)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.AllGameObjects())
                if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
    }
}
