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
                        if (f.IsInitOnly && !t.IsValueType || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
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
                return p;
            }
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var c = base.CreateObjectContract(objectType);
                if (!objectType.IsValueType && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    c.DefaultCreatorNonPublic = true;
                return c;
            }
            protected override JsonContract CreateContract(Type objectType)
            {
                // Unity writes engine objects by reference ids; the stand-in leaves them out
                if (typeof(Object).IsAssignableFrom(objectType) && !typeof(MonoBehaviour).IsAssignableFrom(objectType) && !typeof(ScriptableObject).IsAssignableFrom(objectType))
                    return CreateObjectContract(objectType);
                return base.CreateContract(objectType);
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
            return JsonConvert.DeserializeObject(json, type, s_settings);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, s_settings);
        }
    }
}
