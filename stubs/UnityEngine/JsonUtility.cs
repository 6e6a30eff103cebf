// Stand-in for the Unity engine (UnityEngine.JsonUtility): JSON of public and [SerializeField] fields (not properties),
// handed on to Newtonsoft.Json with a contract that lists fields only, the way Unity's serializer picks them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        sealed class FieldsOnlyResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var list = new List<MemberInfo>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(ValueType); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // A readonly field of a struct is still kept here, although Unity never
                        // serializes readonly fields.
                        if (f.IsInitOnly && !t.IsValueType || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        // The field's type is not checked for [Serializable], so a field of a
                        // plain custom class is written here. Unity leaves such a field out.
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        // Only dictionaries are dropped. Jagged arrays, multidimensional arrays
                        // and nested lists are still written here, whereas Unity skips these
                        // multilevel types.
                        if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>)) continue;
                        if (list.Any(m => m.Name == f.Name)) continue;
                        list.Add(f);
                    }
                // Unity's own value types keep their fields private (Rect, Keyframe...): take all of them
                if (objectType.Assembly == typeof(Object).Assembly && objectType.IsValueType && list.Count == 0)
                    list.AddRange(objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
                return list;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = true; p.Writable = true; p.Ignored = false;
                var ft = ((FieldInfo)member).FieldType;
                var elem = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
                if (typeof(Object).IsAssignableFrom(ft)) p.Converter = ObjectRef.Instance;
                else if (elem != null && typeof(Object).IsAssignableFrom(elem)) p.ItemConverter = ObjectRef.Instance;
                if (ft == typeof(string) || ft.IsArray || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    p.ValueProvider = new EmptyForNull(p.ValueProvider, ft);
                return p;
            }
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var c = base.CreateObjectContract(objectType);
                if (!objectType.IsValueType && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    c.DefaultCreatorNonPublic = true;
                else if (!objectType.IsValueType && !objectType.IsAbstract) // Unity makes a class without a parameterless constructor uninitialized
                    c.DefaultCreator = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(objectType);
                return c;
            }
        }

        // an engine object inside the data is written as {"instanceID":N}, as Unity does; read back as null
        sealed class ObjectRef : JsonConverter
        {
            public static readonly ObjectRef Instance = new ObjectRef();
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(value is Object o && !Object.IsNull(o) ? o.GetInstanceID() : 0);
                writer.WriteEndObject();
            }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                Newtonsoft.Json.Linq.JToken.Load(reader);
                return existingValue;
            }
        }

        // like Unity, a null string, array or list is written as "" or []
        sealed class EmptyForNull : IValueProvider
        {
            readonly IValueProvider m_inner; readonly Type m_type;
            public EmptyForNull(IValueProvider inner, Type type) { m_inner = inner; m_type = type; }
            public void SetValue(object target, object value) => m_inner.SetValue(target, value);
            public object GetValue(object target)
            {
                var v = m_inner.GetValue(target);
                if (v != null) return v;
                if (m_type == typeof(string)) return "";
                if (m_type.IsArray) return Array.CreateInstance(m_type.GetElementType(), 0);
                return Activator.CreateInstance(m_type);
            }
        }

        static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnlyResolver(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Include,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            FloatFormatHandling = FloatFormatHandling.DefaultValue,
            MaxDepth = 64,
            DateParseHandling = DateParseHandling.None,   // a date-like string stays the same string
            Culture = System.Globalization.CultureInfo.InvariantCulture,
            Error = (s, e) => { e.ErrorContext.Handled = e.ErrorContext.Error is JsonSerializationException && e.CurrentObject is Object; },
        };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_settings);
        }
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type))
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            var obj = JsonConvert.DeserializeObject(json, type, s_settings);
            ObjectCloner.FillSerializedDefaults(obj); // the serializer leaves no [Serializable] class field null
            return obj;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, s_settings);
        }
    }
}
