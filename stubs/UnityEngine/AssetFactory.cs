// Stand-in for the Unity engine's asset loading: a prefab or scriptable object loaded by name is a blank placeholder
// made from the project's class of that name (see Resources and AssetBundle).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Makes placeholder assets. A prefab "Path/To/Name" is an inactive-in-scene template GameObject "Name" carrying the
    /// project's MonoBehaviour class named Name (when one exists); its unset serialized fields of Component or
    /// GameObject types get blank child objects carrying that component. The host may register its own makers.
    /// </summary>
    public static class AssetFactory
    {
        /// <summary>Host hook: (asset path, wanted type) → asset, or null to let the default placeholder be made.</summary>
        public static Func<string, Type, Object> CustomLoader;
        /// <summary>Forgets the loaded assets whose path matches (made while another loader was set, the host lays them anew).</summary>
        public static void Forget(Func<string, bool> path)
        {
            foreach (var k in s_cache.Keys.Where(k => path(k.Substring(k.IndexOf('|') + 1))).ToList()) s_cache.Remove(k);
        }
        /// <summary>Host hook: each project component a placeholder is given, once its blank fields are filled.</summary>
        public static Action<Component> Filled;
        /// <summary>Names of the assemblies holding the project's own classes (Unity-serialized fields only; placeholder classes).</summary>
        public static readonly HashSet<string> ProjectAssemblies = new HashSet<string> { "Game" };

        static AssetFactory() { AppDomain.CurrentDomain.AssemblyLoad += (s, e) => s_types = null; }
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        // the blank children made for unset fields (not laid by the host)
        static readonly HashSet<GameObject> s_blanks = new HashSet<GameObject>();
        static Dictionary<string, List<Type>> s_types;

        internal static Type FindType(string name, Type baseType)
        {
            if (s_types == null)
            {
                var map = new Dictionary<string, List<Type>>();
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types)
                        if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                        { if (!map.TryGetValue(t.Name, out var l)) map[t.Name] = l = new List<Type>(); l.Add(t); }
                }
                s_types = map;
            }
            if (!s_types.TryGetValue(name, out var list)) return null;
            return list.FirstOrDefault(t => baseType.IsAssignableFrom(t) && ObjectCloner.IsProjectType(t)) ?? list.FirstOrDefault(baseType.IsAssignableFrom);
        }
        internal static void ResetTypeCache() => s_types = null;

        /// <summary>Loads (and caches) the asset at path as type.</summary>
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            type ??= typeof(Object);
            var key = type.FullName + "|" + path;
            if (s_cache.TryGetValue(key, out var cached) && !Object.IsNull(cached)) return cached;
            var asset = CustomLoader?.Invoke(path, type) ?? Make(path, type);
            if (asset != null) s_cache[key] = asset;
            return asset;
        }

        internal static void Unload(Object asset)
        {
            foreach (var k in s_cache.Where(kv => ReferenceEquals(kv.Value, asset)).Select(kv => kv.Key).ToList()) s_cache.Remove(k);
        }

        static string NameOf(string path)
        {
            var n = path.Replace('\\', '/');
            n = n.Substring(n.LastIndexOf('/') + 1);
            int dot = n.LastIndexOf('.');
            return dot > 0 ? n.Substring(0, dot) : n;
        }

        static Object Make(string path, Type type)
        {
            var name = NameOf(path);
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                var compType = FindType(name, typeof(MonoBehaviour));
                if (typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract && (compType == null || !type.IsAssignableFrom(compType))) compType = type;
                if (type == typeof(Object) && compType == null)
                {
                    var so = FindType(name, typeof(ScriptableObject));
                    if (so != null) return MakeScriptable(so, name);
                }
                var go = MakePrefab(name, compType);
                if (typeof(Component).IsAssignableFrom(type))
                {
                    return go.GetComponent(type) ?? (type.IsAbstract ? null : go.AddComponent(type));
                }
                return go;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                var t = FindType(name, type) ?? (type.IsAbstract ? null : type);
                return t == null ? null : MakeScriptable(t, name);
            }
            if (type == typeof(TextAsset)) return null;
            if (type.IsAbstract) return null;
            try
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            catch (Exception) { return null; }
        }

        static ScriptableObject MakeScriptable(Type t, string name)
        {
            var so = ScriptableObject.CreateInstance(t);
            so.name = name;
            return so;
        }

        /// <summary>A template GameObject (not in any scene: no Awake until instantiated) named name with a component of compType.</summary>
        public static GameObject MakePrefab(string name, Type compType)
        {
            var go = new GameObject(name);
            go.m_isAsset = true;
            if (compType != null)
            {
                // a UI prefab (its class or the components it points at are uGUI) gets a RectTransform
                bool ui = NeedsRect(compType) || ObjectCloner.FieldsOf(compType).Any(f => f.FieldType == typeof(RectTransform) || typeof(Component).IsAssignableFrom(f.FieldType) && NeedsRect(f.FieldType));
                if (ui) go.AddComponent<RectTransform>();
                var c = go.AddComponent(compType);
                FillBlanks(c, go, 0);
            }
            return go;
        }

        /// <summary>Adds a component of compType to go (a placeholder's child), its unset serialized fields filled with blank children.</summary>
        public static Component AddFilled(GameObject go, Type compType)
        {
            if (NeedsRect(compType) && !(go.transform is RectTransform)) go.AddComponent<RectTransform>();
            var c = go.GetComponent(compType) ?? go.AddComponent(compType);
            FillBlanks(c, go, 0);
            return c;
        }

        static Component Ancestor(Transform t, Type type)
        {
            for (; t != null; t = t.parent) if (t.GetComponent(type) is Component a) return a;
            return null;
        }

        static bool Requires(Type t, Type required)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 == required || r.m_Type1 == required || r.m_Type2 == required) return true;
            return false;
        }

        static bool NeedsRect(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 == typeof(RectTransform) || r.m_Type1 == typeof(RectTransform)) return true;
            for (var b = t; b != null; b = b.BaseType)
                if (b.Namespace != null && b.Namespace.StartsWith("UnityEngine.UI", StringComparison.Ordinal)) return true;
            return false;
        }

        // unset serialized fields of Component/GameObject types (and arrays/lists of them stay empty) get blank children
        static void FillBlanks(Component c, GameObject owner, int depth)
        {
            if (depth > 6) return;
            var laid = owner.GetComponentsInChildren<Transform>(true).Where(x => x != owner.transform && !s_blanks.Contains(x.gameObject)).ToList();
            foreach (var f in ObjectCloner.FieldsOf(c.GetType()))
            {
                if (!ObjectCloner.IsProjectType(f.DeclaringType)) continue;
                var ft = f.FieldType;
                if (f.GetValue(c) is Object o && !Object.IsNull(o)) continue;
                // a data asset the scene points at: a blank one
                if (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract) { f.SetValue(c, MakeScriptable(ft, f.Name)); continue; }
                // a serialized plain class (Unity gives every such field one): its unset object fields are blank children too
                if (f.GetValue(c) is object plain && !(plain is System.Collections.IEnumerable) && ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && ObjectCloner.IsProjectType(ft))
                {
                    var parts = ObjectCloner.FieldsOf(ft).Where(g => g.GetValue(plain) == null && !g.FieldType.IsAbstract && (g.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(g.FieldType))).ToList();
                    if (parts.Count == 0) continue;
                    var holder = new GameObject(f.Name, owner.transform is RectTransform ? new[] { typeof(RectTransform) } : null);
                    s_blanks.Add(holder);
                    holder.transform.SetParent(owner.transform, false);
                    foreach (var g in parts)
                    {
                        var gt = g.FieldType;
                        var part = new GameObject(g.Name, holder.transform is RectTransform ? new[] { typeof(RectTransform) } : null);
                        part.transform.SetParent(holder.transform, false);
                        g.SetValue(plain, gt == typeof(GameObject) ? part : typeof(Transform).IsAssignableFrom(gt) ? part.transform : (object)AddFilled(part, gt));
                    }
                    continue;
                }
                if (!(ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))) continue;
                if (ft == typeof(Transform) || ft == typeof(RectTransform) || ft == typeof(Component))
                {
                    var child0 = new GameObject(f.Name, ft == typeof(RectTransform) || owner.transform is RectTransform ? new[] { typeof(RectTransform) } : null);
                    s_blanks.Add(child0);
                    child0.transform.SetParent(owner.transform, false);
                    f.SetValue(c, ft == typeof(GameObject) ? (object)child0 : child0.transform);
                    continue;
                }
                // an object the host laid under the owner before the class was added, named as the field, of its kind
                if (laid.FirstOrDefault(x => x.name == f.Name) is Transform l && (ft == typeof(GameObject) ? l.gameObject : (Object)l.GetComponent(ft)) is Object have && !Object.IsNull(have)) { f.SetValue(c, have); continue; }
                // a component its class requires beside it is the one on its own object (AddComponent put it there), filled in turn
                if (Requires(c.GetType(), ft) && owner.GetComponent(ft) is Component beside)
                {
                    f.SetValue(c, beside);
                    if (ObjectCloner.IsProjectType(beside.GetType())) FillBlanks(beside, owner, depth + 1);
                    continue;
                }
                // a class that points at its own kind above it (a parent, a manager) gets that one
                if (ft != typeof(GameObject) && ObjectCloner.IsProjectType(ft) && Ancestor(owner.transform, ft) is Component up) { f.SetValue(c, up); continue; }
                var child = new GameObject(f.Name, owner.transform is RectTransform ? new[] { typeof(RectTransform) } : null);
                s_blanks.Add(child);
                child.transform.SetParent(owner.transform, false);
                if (ft == typeof(GameObject)) { f.SetValue(c, child); continue; }
                var concrete = ft.IsAbstract || ft.IsInterface ? null : ft;
                if (concrete == null) continue;
                if (NeedsRect(concrete) && !(child.transform is RectTransform)) child.AddComponent<RectTransform>();
                var comp = child.GetComponent(concrete) ?? child.AddComponent(concrete);
                f.SetValue(c, comp);
                if (ObjectCloner.IsProjectType(concrete)) FillBlanks(comp, child, depth + 1);
            }
            Filled?.Invoke(c);
        }
    }
}
