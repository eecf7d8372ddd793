using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Lorrorio.Unity.PresentationManager;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Does what the boot scene did: creates the boot objects and the hosts of the presentations with their
    /// trees of states (read from states.json), and fills their serialized fields as the scene held them:
    /// a presentation host field by the presentation that names it, a ScriptableObject field (event
    /// dispatchers, the context repo) by one shared instance of its type, a component field by the boot
    /// object that carries that component; a field the file's "values" name ("Type.field": value) gets that value.
    /// </summary>
    public class Boot
    {
        private readonly Dictionary<string, PresentationHostComponent> _presentationsByField = new Dictionary<string, PresentationHostComponent>();
        private readonly Dictionary<Type, ScriptableObject> _assets = new Dictionary<Type, ScriptableObject>();
        private readonly List<Component> _components = new List<Component>();

        public GameObject Root { get; private set; }

        public Dictionary<string, PresentationHostComponent> Presentations { get; } = new Dictionary<string, PresentationHostComponent>();

        // startState, when given, is the state the main presentation starts in instead of the boot's
        public static Boot Create(string statesFile, string startState = null)
        {
            Boot boot = new Boot();
            JObject tree = JObject.Parse(File.ReadAllText(statesFile));
            if (startState != null)
            {
                tree["presentations"]["Main"]["start"] = new JArray(startState);
            }
            boot.Build(tree);
            return boot;
        }

        private void Build(JObject tree)
        {
            Root = new GameObject("Boot");
            Root.SetActive(false);
            foreach (JProperty bootObject in ((JObject)tree["bootObjects"]).Properties())
            {
                GameObject gameObject = new GameObject(bootObject.Name);
                gameObject.transform.SetParent(Root.transform);
                foreach (JToken typeName in (JArray)bootObject.Value)
                {
                    _components.Add(gameObject.AddComponent(GameType((string)typeName)));
                }
            }
            foreach (JProperty presentation in ((JObject)tree["presentations"]).Properties())
            {
                GameObject gameObject = new GameObject(presentation.Name);
                gameObject.transform.SetParent(Root.transform);
                PresentationHostComponent host = gameObject.AddComponent<PresentationHostComponent>();
                Presentations[presentation.Name] = host;
                foreach (JToken field in (JArray)presentation.Value["fields"])
                {
                    _presentationsByField[(string)field] = host;
                }
                if (presentation.Value["start"] != null)
                {
                    SetField(host, "_startPath", presentation.Value["start"].ToObject<string[]>());
                }
                AddStates(gameObject.transform, (JObject)presentation.Value["states"]);
            }
            foreach (Component component in _components)
            {
                Wire(component);
            }
            if (tree["values"] != null)
            {
                foreach (JProperty value in ((JObject)tree["values"]).Properties())
                {
                    int dot = value.Name.LastIndexOf('.');
                    Component component = _components.Find(c => c.GetType().FullName == value.Name.Substring(0, dot));
                    FieldInfo field = component.GetType().GetField(value.Name.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    field.SetValue(component, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, (string)value.Value) : value.Value.ToObject(field.FieldType));
                }
            }
            Root.SetActive(true);
        }

        private void AddStates(Transform parent, JObject states)
        {
            foreach (JProperty state in states.Properties())
            {
                if (state.Name.StartsWith("+"))
                {
                    // "+Name": a component on the state's object, such as the transition taken into it
                    _components.Add(parent.gameObject.AddComponent(GameType(state.Name.Substring(1))));
                    continue;
                }
                GameObject gameObject = new GameObject(state.Name);
                gameObject.transform.SetParent(parent);
                _components.Add(gameObject.AddComponent(GameType(state.Name)));
                AddStates(gameObject.transform, (JObject)state.Value);
            }
        }

        private static Type GameType(string name)
        {
            Type type = typeof(ApplicationContext).Assembly.GetType(name);
            if (type == null)
            {
                throw new ArgumentException("No class " + name + " in the game's assembly");
            }
            return type;
        }

        private void Wire(Component component)
        {
            for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || field.GetValue(component) != null)
                    {
                        continue;
                    }
                    object value = null;
                    if (field.FieldType == typeof(PresentationHostComponent))
                    {
                        PresentationHostComponent host;
                        _presentationsByField.TryGetValue(field.Name, out host);
                        value = host;
                    }
                    else if (typeof(ScriptableObject).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
                    {
                        ScriptableObject asset;
                        if (!_assets.TryGetValue(field.FieldType, out asset))
                        {
                            asset = ScriptableObject.CreateInstance(field.FieldType);
                            _assets[field.FieldType] = asset;
                        }
                        value = asset;
                    }
                    else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    {
                        value = _components.Find(c => field.FieldType.IsInstanceOfType(c) && c.transform.parent == Root.transform);
                    }
                    if (value != null)
                    {
                        field.SetValue(component, value);
                    }
                }
            }
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public T Asset<T>() where T : ScriptableObject
        {
            ScriptableObject asset;
            return _assets.TryGetValue(typeof(T), out asset) ? (T)asset : null;
        }
    }
}
