// Stand-in for the Unity engine (UnityEngine.GameObject, Component, Behaviour): a plain object tree;
// AddComponent calls Awake then OnEnable when active, SetActive calls OnEnable/OnDisable, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_isAsset;           // a loaded prefab template: never "in the scene", its copies are
        internal SceneManagement.SceneData m_scene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_scene = SceneManagement.SceneManager.ActiveSceneData;
            bool rect = components != null && components.Contains(typeof(RectTransform));
            m_transform = (Transform)Component.Create(rect ? typeof(RectTransform) : typeof(Transform), this);
            m_components.Add(m_transform);
            s_all.Add(this);
            if (components != null)
                foreach (var t in components)
                    if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the project's
        /// tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored; Unity only accepts layers from 0 to 31 and logs an error otherwise.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// A plain string comparison; Unity also logs an error when the tag is not defined.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;
        public SceneManagement.Scene scene => new SceneManagement.Scene(transform.root.gameObject.m_scene);

        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed) return false;
                var p = m_transform.parent;
                if (!m_activeSelf) return false;
                // a parent being destroyed (its components marked first) is still this one's parent
                if (ReferenceEquals(p, null)) return !m_isAsset;
                return p.gameObject.activeInHierarchy;
            }
        }
        [Obsolete] public bool active { get => activeSelf; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            var tree = new List<GameObject>();
            CollectTree(this, tree);
            var before = tree.Select(g => g.activeInHierarchy).ToArray();
            m_activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                bool now = tree[i].activeInHierarchy;
                if (now == before[i]) continue;
                if (now) tree[i].OnBecameActive(); else tree[i].OnBecameInactive();
            }
        }

        internal static void CollectTree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var c in go.m_transform.m_children.ToArray()) CollectTree(c.gameObject, into);
        }

        internal void OnBecameActive()
        {
            foreach (var c in m_components.ToArray())
            {
                if (!(c is Behaviour b) || IsNull(b) || !activeInHierarchy) continue;
                b.Activate();
            }
        }
        internal void OnBecameInactive()
        {
            foreach (var c in m_components.ToArray())
            {
                if (!(c is Behaviour b) || IsNull(b)) continue;
                if (b.m_enabled && b.m_awoken) b.SendDisable();
                if (b is MonoBehaviour mb) mb.StopAllCoroutines();
            }
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_transform;
            if (componentType == typeof(RectTransform))
            {
                if (m_transform is RectTransform rt0) return rt0;
                var rt = (RectTransform)Component.Create(typeof(RectTransform), this);
                rt.TakeOver(m_transform);
                m_components[m_components.IndexOf(m_transform)] = rt;
                m_transform.m_destroyed = true;
                m_transform = rt;
                return rt;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rtType in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rtType != null && !rtType.IsAbstract && GetComponent(rtType) == null) AddComponent(rtType);
            var comp = Component.Create(componentType, this);
            m_components.Add(comp);
            if (comp is Behaviour b && activeInHierarchy) b.Activate();
            return comp;
        }

        internal IEnumerable<Component> Live => m_components.Where(c => !IsNull(c));

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => Live.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => Live.FirstOrDefault(c => c.GetType().Name == type);
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public bool TryGetComponent(Type type, out Component component) { component = GetComponent(type); return component != null; }
        public T[] GetComponents<T>() => Live.OfType<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(Live.OfType<T>()); }
        public Component[] GetComponents(Type type) => Live.Where(type.IsInstanceOfType).ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive) => InChildren(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => InChildren(type, includeInactive).ToArray();

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type) => GetComponentInParent(type, false);
        public Component GetComponentInParent(Type type, bool includeInactive) => InParents(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive) => InParents(typeof(T), includeInactive).Cast<T>().ToArray();

        IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !m_isAssetTree) yield break;
            foreach (var c in Live) if (type.IsInstanceOfType(c)) yield return c;
            foreach (var child in m_transform.m_children.ToArray())
            {
                if (!includeInactive && !child.gameObject.m_activeSelf) continue;
                foreach (var c in child.gameObject.InChildren(type, includeInactive)) yield return c;
            }
        }
        IEnumerable<Component> InParents(Type type, bool includeInactive)
        {
            for (var t = m_transform; t != null; t = t.parent)
            {
                var g = t.gameObject;
                if (!includeInactive && !g.activeInHierarchy && !g.m_isAssetTree) continue;
                foreach (var c in g.Live) if (type.IsInstanceOfType(c)) yield return c;
            }
        }
        // inside a prefab template everything counts as active for lookups, like an asset in Unity
        bool m_isAssetTree => m_activeSelf && m_transform.root.gameObject.m_isAsset;

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // The options argument is ignored, so nothing is reported when no component has the
            // method; with RequireReceiver Unity logs an error in that case.
            foreach (var c in Live.OfType<MonoBehaviour>().ToArray()) Messages.Send(c, methodName, value);
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var tree = new List<GameObject>(); CollectTree(this, tree);
            foreach (var g in tree) if (g.activeInHierarchy) g.SendMessage(methodName, value, options);
        }

        // ---- find ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                var rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (var g in s_all.ToArray())
                {
                    if (IsNull(g) || g.m_transform.parent != null || g.name != rootName || !g.activeInHierarchy) continue;
                    if (slash < 0) return g;
                    var t = g.m_transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return s_all.FirstOrDefault(g => !IsNull(g) && g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => s_all.FirstOrDefault(g => !IsNull(g) && g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => s_all.Where(g => !IsNull(g) && g.tag == tag && g.activeInHierarchy).ToArray();

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (var c in m_components.ToArray())
            {
                if (c is Behaviour b && !IsNull(b))
                {
                    if (wasActive && b.m_enabled && b.m_awoken) b.SendDisable();
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                }
            }
            foreach (var c in m_components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.m_awoken && !IsNull(mb)) Messages.Call(mb, "OnDestroy");
                c.m_destroyed = true;
                PlayerLoop.Unregister(c);
            }
            // children go after their parent's OnDestroy, which may first take back what it lent them (pooled icons)
            foreach (var child in m_transform.m_children.ToArray()) child.gameObject.DestroyNow();
            m_transform.DetachFromParent();
            m_destroyed = true;
            s_all.Remove(this);
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Component : Object
    {
        [ThreadStatic] static GameObject s_creatingFor;
        internal GameObject m_gameObject;

        public Component() { m_gameObject = s_creatingFor; s_creatingFor = null; }

        internal static Component Create(Type type, GameObject owner)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a component type");
            s_creatingFor = owner;
            try
            {
                var c = (Component)Activator.CreateInstance(type, true);
                c.m_gameObject = owner;
                if (c is MonoBehaviour) ObjectCloner.FillSerializedDefaults(c);
                return c;
            }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { s_creatingFor = null; }
        }

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;
        public override string name { get => m_gameObject?.name; set { if (m_gameObject != null) m_gameObject.name = value; } }
        public string tag { get => m_gameObject.tag; set => m_gameObject.tag = value; }
        public bool CompareTag(string tag) => m_gameObject.tag == tag;

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_gameObject.GetComponent(type);
        public Component GetComponent(string type) => m_gameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_gameObject.TryGetComponent(out component);
        public bool TryGetComponent(Type type, out Component component) => m_gameObject.TryGetComponent(type, out component);
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => m_gameObject.GetComponents(results);
        public Component[] GetComponents(Type type) => m_gameObject.GetComponents(type);
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_gameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => m_gameObject.GetComponentInChildren(type);
        public Component GetComponentInChildren(Type type, bool includeInactive) => m_gameObject.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(List<T> results) => m_gameObject.GetComponentsInChildren(results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => m_gameObject.GetComponentsInChildren(includeInactive, results);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => m_gameObject.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => m_gameObject.GetComponentInParent<T>(includeInactive);
        public Component GetComponentInParent(Type type) => m_gameObject.GetComponentInParent(type);
        public T[] GetComponentsInParent<T>() => m_gameObject.GetComponentsInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive) => m_gameObject.GetComponentsInParent<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => m_gameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => m_gameObject.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName, object value = null) => m_gameObject.BroadcastMessage(methodName, value);

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            // Destroying a Transform here destroys its whole game object; Unity refuses to destroy
            // a Transform and logs an error telling the caller to destroy the game object instead.
            if (this is Transform) { m_gameObject?.DestroyNow(); return; }
            if (this is Behaviour b)
            {
                if (b.m_enabled && b.m_awoken && m_gameObject.activeInHierarchy) b.SendDisable();
                if (b is MonoBehaviour mb) { mb.StopAllCoroutines(); if (mb.m_awoken) Messages.Call(mb, "OnDestroy"); }
            }
            m_destroyed = true;
            m_gameObject?.m_components.Remove(this);
            PlayerLoop.Unregister(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        internal bool m_awoken;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy) return;
                if (!m_awoken) { Activate(); return; }
                if (value) SendEnable(); else SendDisable();
            }
        }
        public bool isActiveAndEnabled => m_enabled && !m_destroyed && m_gameObject != null && m_gameObject.activeInHierarchy;

        // called when the behaviour becomes live in an active hierarchy: Awake once, then OnEnable
        internal void Activate()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                PlayerLoop.Register(this);
                OnAwake();
                if (m_destroyed || !m_gameObject.activeInHierarchy) return;
            }
            if (m_enabled) SendEnable();
        }
        internal virtual void OnAwake() { }
        internal virtual void SendEnable() { }
        internal virtual void SendDisable() { }
    }
}
