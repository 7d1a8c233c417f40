// Stand-in for UnityEngine.JsonUtility (Unity engine): Unity's serialization rules (public and [SerializeField] fields) over System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Has no FromJsonOverwrite in this stub, unlike Unity's JsonUtility, which has it for filling
    /// an existing object, including MonoBehaviour and ScriptableObject instances.
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
                return "";
            var type = obj.GetType();
            if (type.IsPrimitive || obj is string || type.IsEnum || type.IsArray || obj is IList)
                throw new ArgumentException("JSON must represent an object type.");
            var node = WriteObject(obj, type, 0);
            return node.ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
        }

        public static T FromJson<T>(string json)
        {
            var result = FromJson(json, typeof(T));
            return result == null ? default(T) : (T)result;
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
                return null;
            if (type == null)
                throw new ArgumentNullException("type");
            // ScriptableObject types pass this check in this stub and get a new instance from
            // CreateInstance, unlike Unity's FromJson, which accepts only plain classes and
            // structs and refuses every UnityEngine.Object type, ScriptableObject included.
            if (typeof(Object).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            var obj = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : New(type);
            ReadInto(Parse(json), obj, type);
            return obj;
        }

        static JsonElement Parse(string json)
        {
            try
            {
                using (var doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                    return doc.RootElement.Clone();
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
        }

        static object New(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        }

        // ---------------------------------------------------------------- which fields

        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] SerializedFields(Type type)
        {
            lock (s_Fields)
            {
                FieldInfo[] cached;
                if (s_Fields.TryGetValue(type, out cached))
                    return cached;
                var chain = new List<Type>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(ValueType); t = t.BaseType)
                    chain.Insert(0, t);
                var list = new List<FieldInfo>();
                foreach (var t in chain)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(NonSerializedAttribute), false))
                            continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                            continue;
                        if (!Supported(f.FieldType))
                            continue;
                        list.Add(f);
                    }
                }
                cached = list.ToArray();
                s_Fields[type] = cached;
                return cached;
            }
        }

        static bool IsUnityStruct(Type t)
        {
            return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.Namespace == "UnityEngine";
        }

        static bool IsComposite(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return false;
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
                return false;
            return IsUnityStruct(t) || (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1)
                return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return t.GetGenericArguments()[0];
            return null;
        }

        static bool Supported(Type t)
        {
            var e = ElementType(t);
            if (e != null)
                return ElementType(e) == null && SupportedScalar(e);
            return SupportedScalar(t);
        }

        static bool SupportedScalar(Type t)
        {
            if (t.IsPrimitive && t != typeof(IntPtr) && t != typeof(UIntPtr))
                return true;
            return t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsComposite(t);
        }

        // ---------------------------------------------------------------- writing

        // Unity stops nesting serialized classes a few levels deep.
        const int MaxDepth = 10;

        static JsonObject WriteObject(object obj, Type type, int depth)
        {
            var node = new JsonObject();
            if (depth > MaxDepth)
                return node;
            var receiver = obj as ISerializationCallbackReceiver;
            if (receiver != null)
                receiver.OnBeforeSerialize();
            foreach (var f in SerializedFields(type))
                node[f.Name] = WriteValue(f.GetValue(obj), f.FieldType, depth + 1);
            return node;
        }

        static JsonNode WriteValue(object value, Type type, int depth)
        {
            var element = ElementType(type);
            if (element != null)
            {
                var array = new JsonArray();
                if (value != null)
                {
                    foreach (var item in (IEnumerable)value)
                        array.Add(WriteValue(item, element, depth));
                }
                return array;
            }
            if (type == typeof(string))
                return JsonValue.Create((string)value ?? "");
            if (type.IsEnum)
                return JsonValue.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type == typeof(bool))
                return JsonValue.Create((bool)value);
            if (type == typeof(char))
                return JsonValue.Create((int)(char)value);
            if (type == typeof(float))
                return Finite((float)value) ? JsonValue.Create((float)value) : JsonValue.Create(((float)value).ToString(CultureInfo.InvariantCulture));
            if (type == typeof(double))
                return Finite((double)value) ? JsonValue.Create((double)value) : JsonValue.Create(((double)value).ToString(CultureInfo.InvariantCulture));
            if (type.IsPrimitive)
            {
                if (type == typeof(ulong))
                    return JsonValue.Create((ulong)value);
                return JsonValue.Create(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                var o = value as Object;
                var node = new JsonObject();
                node["instanceID"] = o == null ? 0 : o.GetInstanceID();
                return node;
            }
            if (value == null)
            {
                if (depth > MaxDepth)
                    return new JsonObject();
                value = New(type);
            }
            return WriteObject(value, type, depth);
        }

        static bool Finite(double d)
        {
            return !double.IsNaN(d) && !double.IsInfinity(d);
        }

        // ---------------------------------------------------------------- reading

        static void ReadInto(JsonElement json, object target, Type type)
        {
            if (json.ValueKind != JsonValueKind.Object)
                throw new ArgumentException("JSON must represent an object type.");
            foreach (var f in SerializedFields(type))
            {
                JsonElement value;
                if (!json.TryGetProperty(f.Name, out value))
                    continue;
                object converted;
                if (TryRead(value, f.FieldType, f.GetValue(target), out converted))
                    f.SetValue(target, converted);
            }
            var receiver = target as ISerializationCallbackReceiver;
            if (receiver != null)
                receiver.OnAfterDeserialize();
        }

        static bool TryRead(JsonElement json, Type type, object existing, out object result)
        {
            result = null;
            var element = ElementType(type);
            if (element != null)
            {
                if (json.ValueKind != JsonValueKind.Array)
                    return false;
                var items = new List<object>();
                foreach (var item in json.EnumerateArray())
                {
                    object v;
                    items.Add(TryRead(item, element, null, out v) ? v : Default(element));
                }
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        array.SetValue(items[i], i);
                    result = array;
                }
                else
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (var item in items)
                        list.Add(item);
                    result = list;
                }
                return true;
            }
            if (type == typeof(string))
            {
                if (json.ValueKind == JsonValueKind.String)
                    result = json.GetString();
                else if (json.ValueKind == JsonValueKind.Number || json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
                    result = json.GetRawText();
                else
                    return false;
                return true;
            }
            if (type == typeof(bool))
            {
                if (json.ValueKind == JsonValueKind.True || json.ValueKind == JsonValueKind.False)
                    result = json.GetBoolean();
                else if (json.ValueKind == JsonValueKind.Number)
                    result = json.GetDouble() != 0;
                else
                    return false;
                return true;
            }
            if (type.IsEnum)
            {
                if (json.ValueKind == JsonValueKind.Number)
                {
                    result = Enum.ToObject(type, (long)json.GetDouble());
                    return true;
                }
                if (json.ValueKind == JsonValueKind.String)
                {
                    try
                    {
                        result = Enum.Parse(type, json.GetString(), true);
                        return true;
                    }
                    catch (ArgumentException)
                    {
                        return false;
                    }
                }
                return false;
            }
            if (type.IsPrimitive)
            {
                double number;
                if (json.ValueKind == JsonValueKind.Number)
                {
                    if (type == typeof(long) && json.TryGetInt64(out var l))
                    {
                        result = l;
                        return true;
                    }
                    if (type == typeof(ulong) && json.TryGetUInt64(out var ul))
                    {
                        result = ul;
                        return true;
                    }
                    number = json.GetDouble();
                }
                else if (json.ValueKind == JsonValueKind.String && double.TryParse(json.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                }
                else
                {
                    return false;
                }
                if (type == typeof(float))
                    result = (float)number;
                else if (type == typeof(double))
                    result = number;
                else if (type == typeof(char))
                    result = (char)(int)number;
                else
                    result = Convert.ChangeType(Math.Truncate(number), type, CultureInfo.InvariantCulture);
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                result = existing;
                return false;
            }
            if (json.ValueKind != JsonValueKind.Object)
                return false;
            var obj = New(type);
            ReadInto(json, obj, type);
            result = obj;
            return true;
        }

        static object Default(Type t)
        {
            if (t == typeof(string))
                return "";
            return t.IsValueType ? Activator.CreateInstance(t) : (IsComposite(t) ? New(t) : null);
        }
    }
}
