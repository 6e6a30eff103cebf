// Stand-in for the Unity engine (UnityEngine.Object): base of every engine object; == null after Destroy,
// Instantiate copies a GameObject tree with its components and their serialized fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId;
        readonly int m_instanceId = System.Threading.Interlocked.Increment(ref s_nextId);
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name { get => m_name; set => m_name = value ?? ""; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => m_instanceId;

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && m_destroyed;
        }
        public override int GetHashCode() => m_instanceId;
        public override string ToString() => m_name + " (" + GetType().FullName + ")";

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object => (T)CloneObject(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)CloneObject(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object => (T)CloneObject(original, parent, instantiateInWorldSpace);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = (T)CloneObject(original, null, false);
            var t = TransformOf(c); if (t != null) { t.position = position; t.rotation = rotation; }
            return c;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var c = (T)CloneObject(original, parent, false);
            var t = TransformOf(c); if (t != null) { t.position = position; t.rotation = rotation; }
            return c;
        }
        public static Object Instantiate(Object original) => CloneObject(original, null, false);
        public static Object Instantiate(Object original, Transform parent) => CloneObject(original, parent, false);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => CloneObject(original, parent, instantiateInWorldSpace);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var c = CloneObject(original, null, false);
            var t = TransformOf(c); if (t != null) { t.position = position; t.rotation = rotation; }
            return c;
        }

        static Transform TransformOf(Object o) => o is GameObject g ? g.transform : o is Component c ? c.transform : null;

        static Object CloneObject(Object original, Transform parent, bool worldSpace)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo != null)
            {
                var copy = ObjectCloner.CloneTree(srcGo, parent, worldSpace);
                if (original is GameObject) return copy.Item1;
                return copy.Item2.TryGetValue(original, out var mapped) ? mapped : null;
            }
            return ObjectCloner.CloneLoose(original);
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            PlayerLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        /// <summary>
        /// allowDestroyingAssets is ignored and an asset is destroyed like any other object, unlike
        /// Unity, which refuses to destroy assets unless this is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            obj.DestroyNow();
        }
        internal virtual void DestroyNow() { m_destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            // as the engine: only a root object is kept across scene loads; a child's call only warns
            if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            go.m_scene = SceneManagement.SceneManager.DontDestroyScene;
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)FindObjectOfType(typeof(T), includeInactive);
        public static Object FindObjectOfType(Type type) => FindObjectOfType(type, false);
        public static Object FindObjectOfType(Type type, bool includeInactive) => FindObjectsOfType(type, includeInactive).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T), false).Cast<T>().ToArray();
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => FindObjectsOfType(typeof(T), includeInactive).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type) => FindObjectsOfType(type, false);
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var result = new List<Object>();
            foreach (var go in GameObject.s_all.ToArray())
            {
                if (IsNull(go) || go.m_isAsset) continue;
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) result.Add(go);
                foreach (var c in go.m_components)
                {
                    if (IsNull(c) || !type.IsInstanceOfType(c)) continue;
                    if (!includeInactive && c is Behaviour b && !b.enabled) continue;
                    result.Add(c);
                }
            }
            foreach (var so in ScriptableObject.s_live)
                if (!IsNull(so) && type.IsInstanceOfType(so)) result.Add(so);
            return result.ToArray();
        }
    }
}
