// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): keys kept in a JSON file, path from env UNITY_PLAYERPREFS
// or persistentDataPath/playerprefs.json; written on Save (and at each Set, so that a killed run keeps them).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception { public PlayerPrefsException(string error) : base(error) { } }

    public static class PlayerPrefs
    {
        static readonly object s_lock = new object();
        static Dictionary<string, JToken> s_values;

        public static string FilePath =>
            Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") is string p && p.Length > 0 ? p : Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, JToken> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, JToken>();
                try
                {
                    if (File.Exists(FilePath))
                    {
                        using var reader = new JsonTextReader(new StringReader(File.ReadAllText(FilePath))) { DateParseHandling = DateParseHandling.None };
                        if (JToken.ReadFrom(reader) is JObject o)
                            foreach (var kv in o) s_values[kv.Key] = kv.Value;
                    }
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
                return s_values;
            }
        }

        static void Put(string key, JToken v) { lock (s_lock) { Values[key] = v; Write(); } }

        public static void SetInt(string key, int value) => Put(key, new JValue(value));
        public static void SetFloat(string key, float value) => Put(key, new JValue(value));
        public static void SetString(string key, string value) => Put(key, new JValue(value ?? ""));
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue)
        {
            lock (s_lock) return Values.TryGetValue(key, out var v) && v.Type == JTokenType.Integer ? v.Value<int>() : defaultValue;
        }
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue)
        {
            lock (s_lock) return Values.TryGetValue(key, out var v) && (v.Type == JTokenType.Float || v.Type == JTokenType.Integer) ? v.Value<float>() : defaultValue;
        }
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue)
        {
            lock (s_lock) return Values.TryGetValue(key, out var v) && v.Type == JTokenType.String ? v.Value<string>() : defaultValue;
        }
        public static bool HasKey(string key) { lock (s_lock) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_lock) { if (Values.Remove(key)) Write(); } }
        public static void DeleteAll() { lock (s_lock) { Values.Clear(); Write(); } }
        public static void Save() { lock (s_lock) Write(); }

        /// <summary>
        /// A failed write is only logged as a warning and never throws PlayerPrefsException, which
        /// Unity throws when stored data outgrows the space allowed for it.
        /// </summary>
        static void Write()
        {
            try
            {
                var o = new JObject();
                foreach (var kv in Values) o[kv.Key] = kv.Value;
                var dir = Path.GetDirectoryName(FilePath);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.WriteAllText(FilePath, o.ToString(Formatting.Indented));
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + FilePath + ": " + e.Message); }
        }
    }
}
