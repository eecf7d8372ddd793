// Unity engine stand-in: Instantiate as a deep copy (new hierarchy, components' serialized fields copied, inner references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        sealed class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if ((object)original == null || original.isDestroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null) return CloneAsset(original);

            Dictionary<object, object> map = new Dictionary<object, object>(new RefComparer());
            GameObject root = CloneTree(srcRoot, map, true);
            root.name = srcRoot.name + "(Clone)";
            List<KeyValuePair<object, object>> pairs = new List<KeyValuePair<object, object>>(map);
            foreach (KeyValuePair<object, object> pair in pairs)
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map, 0);

            Transform rt = root.transform;
            if (worldSpace && srcRoot.transform.parentTransform != null)
            {
                rt.position = srcRoot.transform.position;
                rt.rotation = srcRoot.transform.rotation;
                rt.localScale = srcRoot.transform.lossyScale;
            }
            if (parent != null) rt.SetParent(parent, worldSpace);
            if (position.HasValue) rt.position = position.Value;
            if (rotation.HasValue) rt.rotation = rotation.Value;

            root.activeSelfFlag = srcRoot.activeSelfFlag;
            EngineLoop.ActivateNew(root);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, bool isRoot)
        {
            GameObject dst = new GameObject(src.name, src.transform.GetType(), isRoot ? false : src.activeSelfFlag);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            dst.transform.CopyFrom(src.transform);
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c.isDestroyed || c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.AddComponentNoLifecycle(copy);
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject childCopy = CloneTree(child.owner, map, false);
                childCopy.transform.SetParent(dst.transform, false);
            }
            return dst;
        }

        static Object CloneAsset(Object original)
        {
            Object copy;
            if (original is ScriptableObject)
            {
                copy = (Object)Activator.CreateInstance(original.GetType(), true);
                Dictionary<object, object> map = new Dictionary<object, object>(new RefComparer());
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                EngineLoop.LooseObjects.Add(copy);
            }
            else copy = original.CloneShallow();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static bool IsEngineType(Type t)
        {
            string asm = t.Assembly.GetName().Name;
            return asm == "UnityEngine" || asm == "UnityEngine.UI";
        }

        static bool IsCoreType(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(RectTransform) || t == typeof(object);
        }

        static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] result;
            if (fieldCache.TryGetValue(type, out result)) return result;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && !IsCoreType(t); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            result = list.ToArray();
            fieldCache[type] = result;
            return result;
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            ISerializationCallbackReceiver receiver = src as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnBeforeSerialize();
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object value = f.GetValue(src);
                bool ok;
                object copied = CopyValue(value, f.FieldType, map, depth, IsEngineType(f.DeclaringType), out ok);
                if (ok) f.SetValue(dst, copied);
            }
            receiver = dst as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnAfterDeserialize();
        }

        static object CopyValue(object value, Type declared, Dictionary<object, object> map, int depth, bool engineOwner, out bool ok)
        {
            ok = true;
            if (value == null) return null;
            Type type = value.GetType();
            if (type.IsValueType || value is string || value is Type) return value;
            Object uo = value as Object;
            if (!ReferenceEquals(uo, null))
            {
                object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : value;
            }
            if (depth > 10) { ok = false; return null; }
            if (value is Events.UnityEventBase)
            {
                object fresh = Activator.CreateInstance(type, true);
                return fresh;
            }
            if (type.IsArray)
            {
                Array src = (Array)value;
                Array arr = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    bool eok;
                    object e = CopyValue(src.GetValue(i), type.GetElementType(), map, depth + 1, engineOwner, out eok);
                    if (eok) arr.SetValue(e, i);
                }
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList list = (IList)Activator.CreateInstance(type);
                Type et = type.GetGenericArguments()[0];
                foreach (object item in src)
                {
                    bool eok;
                    object e = CopyValue(item, et, map, depth + 1, engineOwner, out eok);
                    list.Add(eok ? e : null);
                }
                return list;
            }
            if (typeof(Delegate).IsAssignableFrom(type)) { ok = false; return null; }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is IDictionary))
            {
                object mapped;
                if (map.TryGetValue(value, out mapped)) return mapped;
                object fresh;
                try { fresh = Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { fresh = RuntimeHelpers.GetUninitializedObject(type); }
                map[value] = fresh;
                CopyFields(value, fresh, map, depth + 1);
                return fresh;
            }
            if (engineOwner) return value;
            ok = false;
            return null;
        }
    }
}
