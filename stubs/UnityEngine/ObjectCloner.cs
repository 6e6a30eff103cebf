// Stand-in for the Unity engine's Instantiate: copies a GameObject tree, its components and their serialized fields
// (public or [SerializeField] on the project's classes; every field on stand-in classes), references to objects
// inside the copied tree remapped to the copies. Awake/OnEnable run once the whole copy is made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        static readonly HashSet<Type> s_engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(Transform), typeof(RectTransform), typeof(GameObject), typeof(object) };

        // the project's own code: only Unity-serialized fields are copied
        internal static bool IsProjectType(Type t)
        {
            var n = t.Assembly.GetName().Name;
            return AssetFactory.ProjectAssemblies.Contains(n) || n.StartsWith("Assembly-CSharp", StringComparison.Ordinal);
        }

        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) && !f.IsDefined(typeof(SerializeReference), true)) return false;
            return IsSerializableType(f.FieldType, 0);
        }
        static bool IsSerializableType(Type t, int depth)
        {
            if (depth > 2) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            // Nested containers pass here up to two levels, so a jagged array or a List of Lists
            // is copied, whereas Unity's serializer skips such multilevel types.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0], depth + 1);
            // Interface and abstract field types are rejected here even when the field carries
            // [SerializeReference], which Unity does serialize using the runtime type.
            if (t.IsInterface || t.IsAbstract && !typeof(Object).IsAssignableFrom(t)) return false;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) return false;
            if (t.Assembly == typeof(Object).Assembly) return true;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // fields to copy for a type: up to (not including) the engine's base classes
        internal static FieldInfo[] FieldsOf(Type type)
        {
            lock (s_fields)
            {
                if (s_fields.TryGetValue(type, out var arr)) return arr;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && !s_engineBases.Contains(t); t = t.BaseType)
                    foreach (var f in t.GetFields(Declared))
                    {
                        if (f.IsStatic || f.IsInitOnly || f.IsLiteral) continue;
                        if (IsProjectType(t)) { if (!IsSerializedField(f)) continue; }
                        else if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        list.Add(f);
                    }
                return s_fields[type] = list.ToArray();
            }
        }

        // Like Unity's serializer on a new object: unset serialized strings become "", arrays and lists empty,
        // and [Serializable] class fields get an instance (to a limited depth).
        internal static void FillSerializedDefaults(object obj, int depth = 0)
        {
            // Nesting stops after depth 7, earlier than Unity's serializer, whose limit is 10
            // levels.
            if (obj == null || depth > 7) return;
            foreach (var f in FieldsOf(obj.GetType()))
            {
                if (!IsProjectType(f.DeclaringType)) continue;
                var ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft)) continue;
                try
                {
                    var v = f.GetValue(obj);
                    if (v is System.Collections.IList items) { foreach (var e in items) if (e != null && !e.GetType().IsValueType && !(e is string) && !(e is Object)) FillSerializedDefaults(e, depth + 1); continue; } // a list's elements too
                    if (v != null) { if (!ft.IsValueType && !(v is string) && !(v is System.Collections.IEnumerable)) FillSerializedDefaults(v, depth + 1); continue; }
                    if (ft == typeof(string)) f.SetValue(obj, "");
                    else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null && depth < 7)
                    {
                        var inst = Activator.CreateInstance(ft);
                        f.SetValue(obj, inst);
                        FillSerializedDefaults(inst, depth + 1);
                    }
                }
                catch (Exception) { /* left unset */ }
            }
        }

        internal static (GameObject, Dictionary<Object, Object>) CloneTree(GameObject src, Transform parent, bool worldSpace)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            var root = CopyObjects(src, map, pairs, null);
            root.name = src.name + "(Clone)";
            var ctx = new CopyContext(map);
            foreach (var (s, d) in pairs) CopyFields(s, d, ctx);
            var st = src.transform; var dt = root.transform;
            if (parent != null)
            {
                dt.SetParent(parent, false);
                // Only position and rotation are carried over, so the copy's world scale changes
                // under a scaled parent, unlike Unity, which also adjusts the local scale to keep
                // the world scale.
                if (worldSpace) { dt.position = st.position; dt.rotation = st.rotation; }
            }
            root.m_scene = parent != null ? parent.root.gameObject.m_scene : SceneManagement.SceneManager.ActiveSceneData;
            root.m_isAsset = false;
            root.SetActive(src.m_activeSelf);   // wakes the copy (Awake, OnEnable) now that its fields are set
            return (root, map);
        }

        static GameObject CopyObjects(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs, Transform parent)
        {
            var isRect = src.transform is RectTransform;
            var dst = isRect ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            if (parent != null) { dst.m_isAsset = false; parent.m_children.Add(dst.transform); dst.transform.m_parent = parent; }
            dst.m_activeSelf = parent != null && src.m_activeSelf; // the copy's root stays inactive until its fields are set
            dst.tag = src.tag; dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            CopyTransform(src.transform, dst.transform);
            foreach (var c in src.m_components)
            {
                if (c is Transform || Object.IsNull(c)) continue;
                var d = Component.Create(c.GetType(), dst);
                dst.m_components.Add(d);
                if (c is Behaviour bs) ((Behaviour)d).m_enabled = bs.m_enabled;
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (var child in src.transform.m_children) CopyObjects(child.gameObject, map, pairs, dst.transform);
            return dst;
        }

        static void CopyTransform(Transform s, Transform d)
        {
            d.localPosition = s.localPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
            if (s is RectTransform rs && d is RectTransform rd)
            { rd.anchorMin = rs.anchorMin; rd.anchorMax = rs.anchorMax; rd.pivot = rs.pivot; rd.sizeDelta = rs.sizeDelta; rd.localPosition = rs.localPosition; }
        }

        internal static Object CloneLoose(Object original)
        {
            var type = original.GetType();
            Object copy = (Object)Activator.CreateInstance(type, true);
            var ctx = new CopyContext(new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance) { [original] = copy });
            CopyFields(original, copy, ctx);
            copy.name = original.name + "(Clone)";
            if (copy is ScriptableObject) { Messages.Call(copy, "Awake"); Messages.Call(copy, "OnEnable"); }
            return copy;
        }

        sealed class CopyContext
        {
            public readonly Dictionary<Object, Object> map;
            public readonly Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            public CopyContext(Dictionary<Object, Object> map) { this.map = map; }
        }

        static void CopyFields(object src, object dst, CopyContext ctx, int depth = 0)
        {
            foreach (var f in FieldsOf(src.GetType()))
            {
                try { f.SetValue(dst, CopyValue(f.GetValue(src), ctx, depth)); }
                catch (Exception) { /* a field the copy cannot take keeps its constructor value */ }
            }
        }

        static object CopyValue(object v, CopyContext ctx, int depth)
        {
            if (v == null) return null;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal || v is Type) return v;
            if (v is Object uo) return ctx.map.TryGetValue(uo, out var mapped) ? mapped : uo;
            if (v is Delegate) return null;
            if (t.IsValueType) return CopyStruct(v, ctx, depth);
            if (depth > 10) return v;
            // A plain object reached twice is copied once and then shared, so aliasing and cycles
            // survive the copy. Unity's serializer gives each field its own copy unless the field
            // is marked [SerializeReference].
            if (ctx.copies.TryGetValue(v, out var done)) return done;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                ctx.copies[v] = na;
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), ctx, depth + 1), i);
                return na;
            }
            if (v is IDictionary dict && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                ctx.copies[v] = nd;
                foreach (DictionaryEntry e in dict) nd[CopyValue(e.Key, ctx, depth + 1)] = CopyValue(e.Value, ctx, depth + 1);
                return nd;
            }
            if (v is IList list && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var nl = (IList)Activator.CreateInstance(t);
                ctx.copies[v] = nl;
                foreach (var e in list) { if (e is Delegate) continue; nl.Add(CopyValue(e, ctx, depth + 1)); }
                return nl;
            }
            if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal)) return v;
            object copy;
            try
            {
                // a constructor (when there is one without arguments) sets up what the copy does not take: readonly fields
                copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            }
            catch (Exception) { return v; }
            ctx.copies[v] = copy;
            CopyFields(v, copy, ctx, depth + 1);
            return copy;
        }

        static object CopyStruct(object v, CopyContext ctx, int depth)
        {
            var t = v.GetType();
            if (t.Assembly == typeof(Object).Assembly || t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal)) return v;
            var fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (fields.All(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string))) return v;
            object boxed = v; // already a boxed copy
            foreach (var f in fields)
                if (!f.IsInitOnly) { try { f.SetValue(boxed, CopyValue(f.GetValue(v), ctx, depth + 1)); } catch (Exception) { } }
            return boxed;
        }
    }
}
