// Unity engine stand-in: JsonUtility (ToJson/FromJson over the fields Unity serializes: public or [SerializeField]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<int, WeakReference<Object>> objectsById = new Dictionary<int, WeakReference<Object>>();

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
                    WriteObject(writer, obj, 0);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object target = CreateInstance(type);
            FromJsonOverwrite(json, target);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            using (JsonDocument doc = JsonDocument.Parse(json))
                ReadInto(doc.RootElement, objectToOverwrite);
        }

        static object CreateInstance(Type type)
        {
            if (type == typeof(string)) return "";
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            try { return Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    yield return f;
                }
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition) return false;
            if (t == typeof(decimal) || t == typeof(DateTime)) return false;
            return t.IsValueType ? !t.IsGenericType : t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IDictionary).IsAssignableFrom(t);
        }

        static void WriteObject(Utf8JsonWriter writer, object obj, int depth)
        {
            ISerializationCallbackReceiver receiver = obj as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnBeforeSerialize();
            writer.WriteStartObject();
            if (depth < 10)
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    writer.WritePropertyName(f.Name);
                    WriteValue(writer, f.GetValue(obj), f.FieldType, depth);
                }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, object value, Type type, int depth)
        {
            if (type == typeof(string)) { writer.WriteStringValue((string)value ?? ""); return; }
            if (type == typeof(bool)) { writer.WriteBooleanValue((bool)value); return; }
            if (type == typeof(char)) { writer.WriteNumberValue((int)(char)value); return; }
            if (type.IsEnum) { writer.WriteNumberValue(Convert.ToInt64(value)); return; }
            if (type == typeof(float)) { writer.WriteNumberValue((float)value); return; }
            if (type == typeof(double)) { writer.WriteNumberValue((double)value); return; }
            if (type == typeof(ulong)) { writer.WriteNumberValue((ulong)value); return; }
            if (type.IsPrimitive) { writer.WriteNumberValue(Convert.ToInt64(value)); return; }
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object o = value as Object;
                int id = o != null ? o.GetInstanceID() : 0;
                if (o != null) objectsById[id] = new WeakReference<Object>(o);
                writer.WriteStartObject();
                writer.WriteNumber("instanceID", id);
                writer.WriteEndObject();
                return;
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                writer.WriteStartArray();
                if (value != null)
                    foreach (object item in (IEnumerable)value) WriteValue(writer, item, et, depth + 1);
                writer.WriteEndArray();
                return;
            }
            WriteObject(writer, value ?? CreateInstance(type), depth + 1);
        }

        static void ReadInto(JsonElement element, object target)
        {
            if (element.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                JsonElement child;
                if (!element.TryGetProperty(f.Name, out child)) continue;
                bool ok;
                object value = ReadValue(child, f.FieldType, f.GetValue(target), out ok);
                if (ok) f.SetValue(target, value);
            }
            ISerializationCallbackReceiver receiver = target as ISerializationCallbackReceiver;
            if (receiver != null) receiver.OnAfterDeserialize();
        }

        static object ReadValue(JsonElement e, Type type, object existing, out bool ok)
        {
            ok = true;
            try
            {
                if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ToString();
                if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
                if (type.IsEnum) return Enum.ToObject(type, e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString()) : (object)e.GetInt64());
                if (type == typeof(char)) return (char)e.GetInt32();
                if (type.IsPrimitive) return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
                if (typeof(Object).IsAssignableFrom(type))
                {
                    JsonElement idElement;
                    WeakReference<Object> wr;
                    Object o;
                    if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty("instanceID", out idElement)
                        && objectsById.TryGetValue(idElement.GetInt32(), out wr) && wr.TryGetTarget(out o) && type.IsInstanceOfType(o))
                        return o;
                    return null;
                }
                if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    if (e.ValueKind != JsonValueKind.Array) { ok = false; return null; }
                    Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                    IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        bool iok;
                        object v = ReadValue(item, et, null, out iok);
                        items.Add(iok ? v : (et.IsValueType ? Activator.CreateInstance(et) : null));
                    }
                    if (!type.IsArray) return items;
                    Array arr = Array.CreateInstance(et, items.Count);
                    items.CopyTo(arr, 0);
                    return arr;
                }
                if (e.ValueKind != JsonValueKind.Object) { ok = false; return null; }
                object target = existing ?? CreateInstance(type);
                ReadInto(e, target);
                return target;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is OverflowException || ex is ArgumentException)
            {
                ok = false;
                return null;
            }
        }
    }
}
