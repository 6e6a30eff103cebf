// Stand-in for the Unity engine (UnityEngine.Random, AnimationCurve, Keyframe, LayerMask, Hash128, Rendering enums,
// Profiling.Profiler, AndroidJavaObject/AndroidJavaClass): plain values; the Android bridge logs each call and hands it to the
// publisher's SDK stand-in (Android/PublisherSdk.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable] public struct State { internal int s0, s1, s2, s3; }
        static System.Random s_rng = new System.Random();
        static int s_seed = Environment.TickCount;
        static readonly object s_lock = new object();

        public static void InitState(int seed) { lock (s_lock) { s_seed = seed; s_rng = new System.Random(seed); } }
        [Obsolete] public static int seed { get => s_seed; set => InitState(value); }
        public static State state { get => new State { s0 = s_seed }; set => InitState(value.s0); }
        public static float value { get { lock (s_lock) return (float)s_rng.NextDouble(); } }
        /// <summary>Float in [min, max] (both ends included).</summary>
        public static float Range(float minInclusive, float maxInclusive) { lock (s_lock) return minInclusive + (float)s_rng.NextDouble() * (maxInclusive - minInclusive); }
        /// <summary>Int in [min, max) ; min when max ≤ min.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            lock (s_lock) return s_rng.Next(minInclusive, maxExclusive);
        }
        public static Vector2 insideUnitCircle { get { var a = value * 2 * Mathf.PI; var r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
        public static Vector3 insideUnitSphere => onUnitSphere * (float)Math.Pow(value, 1.0 / 3.0);
        public static Vector3 onUnitSphere { get { var z = Range(-1f, 1f); var a = value * 2 * Mathf.PI; var r = Mathf.Sqrt(1 - z * z); return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z); } }
        public static Quaternion rotation => Quaternion.Euler(value * 360f, value * 360f, value * 360f);
        public static Color ColorHSV() => Color.HSVToRGB(value, value, value);
    }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0; outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    /// <summary>A curve evaluated by linear interpolation between keys (clamped at the ends).</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        public WrapMode preWrapMode { get; set; }
        /// <summary>
        /// This is a public array, so changing an element changes the curve at once. Unity's keys
        /// property hands out a copy that must be assigned back.
        /// </summary>
        public WrapMode postWrapMode { get; set; }
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = (keys ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); }
        public int length => keys.Length;
        public Keyframe this[int index] => keys[index];
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));
        public int AddKey(Keyframe key)
        {
            var l = keys.ToList(); l.Add(key); keys = l.OrderBy(k => k.time).ToArray();
            return Array.IndexOf(keys, key);
        }
        /// <summary>
        /// A key whose time is already taken is still added, after the existing one. Unity refuses
        /// it and returns -1.
        /// </summary>
        public void RemoveKey(int index) { var l = keys.ToList(); l.RemoveAt(index); keys = l.ToArray(); }
        public float Evaluate(float time)
        {
            // Tangents and wrap modes are ignored here, so the curve is straight between keys and
            // flat outside them. Unity uses the tangents and applies preWrapMode and postWrapMode.
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            var last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time > keys[i].time) continue;
                var a = keys[i - 1]; var b = keys[i];
                float span = b.time - a.time;
                return span <= 0 ? b.value : a.value + (b.value - a.value) * (time - a.time) / span;
            }
            return last.value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) => Linear(timeStart, valueStart, timeEnd, valueEnd);
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => Linear(timeStart, value, timeEnd, value);
    }

    [Serializable]
    public struct LayerMask
    {
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
        static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) => Array.IndexOf(s_names, layerName);
        /// <summary>
        /// Only the built-in layers are listed, so a layer defined in project settings gives -1
        /// from NameToLayer and "" from LayerToName.
        /// </summary>
        public static string LayerToName(int layer) => layer >= 0 && layer < s_names.Length ? s_names[layer] : "";
        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (m, i) => m | (1 << i));
    }

    /// <summary>A 128-bit hash kept as 32 hex digits.</summary>
    [Serializable]
    public struct Hash128 : IEquatable<Hash128>, IComparable<Hash128>
    {
        ulong m_u64_0, m_u64_1;
        public Hash128(ulong u64_0, ulong u64_1) { m_u64_0 = u64_0; m_u64_1 = u64_1; }
        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { m_u64_0 = ((ulong)u32_1 << 32) | u32_0; m_u64_1 = ((ulong)u32_3 << 32) | u32_2; }
        public bool isValid => m_u64_0 != 0 || m_u64_1 != 0;
        public static Hash128 Parse(string hashString)
        {
            var s = (hashString ?? "").Trim().ToLowerInvariant();
            if (s.Length > 32) s = s.Substring(0, 32);
            s = s.PadRight(32, '0');
            if (!s.All(Uri.IsHexDigit)) return default;
            // two 16-digit halves, each stored as a number (digits read in order)
            return new Hash128(ulong.Parse(s.Substring(0, 16), NumberStyles.HexNumber), ulong.Parse(s.Substring(16, 16), NumberStyles.HexNumber));
        }
        public static Hash128 Compute(string data)
        {
            using var md5 = System.Security.Cryptography.MD5.Create();
            var b = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data ?? ""));
            return Parse(BitConverter.ToString(b).Replace("-", ""));
        }
        public override string ToString() => m_u64_0.ToString("x16") + m_u64_1.ToString("x16");
        public static bool operator ==(Hash128 a, Hash128 b) => a.m_u64_0 == b.m_u64_0 && a.m_u64_1 == b.m_u64_1;
        public static bool operator !=(Hash128 a, Hash128 b) => !(a == b);
        public static bool operator <(Hash128 a, Hash128 b) => a.CompareTo(b) < 0;
        public static bool operator >(Hash128 a, Hash128 b) => a.CompareTo(b) > 0;
        public int CompareTo(Hash128 o) => m_u64_0 != o.m_u64_0 ? m_u64_0.CompareTo(o.m_u64_0) : m_u64_1.CompareTo(o.m_u64_1);
        public bool Equals(Hash128 o) => this == o;
        public override bool Equals(object o) => o is Hash128 h && this == h;
        public override int GetHashCode() => m_u64_0.GetHashCode() ^ m_u64_1.GetHashCode();
    }

    /// <summary>Android Java bridge stand-in: every call is logged, handed to the SDK stand-in, and returns the default value.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_className;
        public AndroidJavaObject(string className, params object[] args) { m_className = className; Debug.Log("AndroidJavaObject: new " + className); }
        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { Debug.Log("AndroidJavaObject: " + m_className + "." + methodName + "()"); PublisherSdk.Called(m_className, methodName, args); return default; }
        public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { Debug.Log("AndroidJavaObject: static " + m_className + "." + methodName + "()"); PublisherSdk.Called(m_className, methodName, args); return default; }
        public FieldType Get<FieldType>(string fieldName) => default;
        public void Set<FieldType>(string fieldName, FieldType val) { }
        // a Java object read from a static field is a bridge object of its own (calls on it are logged too)
        public FieldType GetStatic<FieldType>(string fieldName) { Debug.Log("AndroidJavaObject: static " + m_className + "." + fieldName); return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(m_className + "." + fieldName) : default; }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { }
        public IntPtr GetRawObject() => IntPtr.Zero;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
    public class AndroidJavaProxy
    {
        public readonly string javaInterfaceName;
        public AndroidJavaProxy(string javaInterface) { javaInterfaceName = javaInterface; }
    }
    public class AndroidJavaException : Exception { public AndroidJavaException(string m) : base(m) { } }
}

namespace UnityEngine.Rendering
{
    public enum CompareFunction { Disabled = 0, Never = 1, Less = 2, Equal = 3, LessEqual = 4, Greater = 5, NotEqual = 6, GreaterEqual = 7, Always = 8 }
}

namespace UnityEngine.Profiling
{
    /// <summary>Memory figures from the .NET runtime.</summary>
    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        /// <summary>
        /// Samples are dropped here, whereas Unity records them in development builds.
        /// </summary>
        public static void EndSample() { }
        public static long GetMonoHeapSizeLong() => GC.GetGCMemoryInfo().HeapSizeBytes;
        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);
        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalMemory(false);
        public static long GetTotalReservedMemoryLong() => Environment.WorkingSet;
        public static long GetTotalUnusedReservedMemoryLong() => Math.Max(0, Environment.WorkingSet - GC.GetTotalMemory(false));
        public static long GetAllocatedMemoryForGraphicsDriver() => 0;
        public static long GetRuntimeMemorySizeLong(Object o) => 0;
    }
}
