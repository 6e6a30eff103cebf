// Stand-in for the Unity engine (UnityEngine.MonoBehaviour, ScriptableObject, StateMachineBehaviour): Unity messages
// (Awake, OnEnable, Start, Update, ...) are found by reflection and driven by the host's frames (see HostLoop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;
        internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

        public bool useGUILayout { get; set; } = true;

        internal override void OnAwake() => Messages.Call(this, "Awake");
        internal override void SendEnable() => Messages.Call(this, "OnEnable");
        internal override void SendDisable() => Messages.Call(this, "OnDisable");

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_coroutines.Add(co);
            co.Step();   // runs up to the first yield at once, like Unity
            return co;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            var co = StartCoroutine(e);
            if (co != null) co.m_methodName = methodName;
            return co;
        }
        [Obsolete] public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in m_coroutines.ToArray()) if (co.m_root == routine) co.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var co in m_coroutines.ToArray()) if (co.m_methodName == methodName) co.Stop();
        }
        public void StopAllCoroutines()
        {
            foreach (var co in m_coroutines.ToArray()) co.Stop();
            m_coroutines.Clear();
        }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => PlayerLoop.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => PlayerLoop.CancelInvoke(this, methodName);
        public bool IsInvoking() => PlayerLoop.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => PlayerLoop.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_live = new List<ScriptableObject>();

        public ScriptableObject() { s_live.Add(this); }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(string className)
        {
            var t = AssetFactory.FindType(className, typeof(ScriptableObject));
            return t == null ? null : CreateInstance(t);
        }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            ObjectCloner.FillSerializedDefaults(so);
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
            return so;
        }
        /// <summary>
        /// The empty body marks nothing dirty; in Unity this flag only tells the editor to save the
        /// asset, so at run time neither does more.
        /// </summary>
        public void SetDirty() { }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            Messages.Call(this, "OnDisable");
            Messages.Call(this, "OnDestroy");
            m_destroyed = true;
            s_live.Remove(this);
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    // Finds and calls Unity messages (private or public, declared on the class or a base class) by name.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (s_cache)
            {
                if (s_cache.TryGetValue(key, out var m)) return m;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                {
                    m = t.GetMethods(Flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.IsGenericMethodDefinition);
                    if (m != null) break;
                }
                s_cache[key] = m;
                return m;
            }
        }
        public static bool Has(Object target, string name) => Find(target.GetType(), name, 0) != null;

        // calls the message; a message returning IEnumerator (Start, OnEnable...) runs as a coroutine
        public static void Call(Object target, string name, params object[] args)
        {
            var m = Find(target.GetType(), name, args?.Length ?? 0);
            if (m == null) return;
            try
            {
                var r = m.Invoke(target, args == null || args.Length == 0 ? null : args);
                if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, target); }
            catch (Exception ex) { Debug.LogException(ex, target); }
        }
        public static void Send(Object target, string name, object value)
        {
            if (value != null && Find(target.GetType(), name, 1) != null) Call(target, name, value);
            else Call(target, name);
        }
    }
}
