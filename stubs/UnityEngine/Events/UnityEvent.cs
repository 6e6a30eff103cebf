// Stand-in for the Unity engine (UnityEngine.Events): UnityAction delegates and UnityEvent, whose Invoke
// calls the persistent listeners (wired in the prefab: an object's method; on unless set Off), then those added at run time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }

    [Serializable]
    public abstract class UnityEventBase
    {
        // A listener wired in the editor: the object and its method. An Instantiate copy gets it with the object
        // remapped to the copy's (as the engine's serialized calls), and without the run-time listeners.
        [Serializable]
        class PersistentCall
        {
            public Object target;
            public MethodInfo method;
            public UnityEventCallState state = UnityEventCallState.RuntimeOnly;
            // the editor's static argument (a string, an int or a bool), the method's one (null: the method takes the event's arguments)
            public string argument;
        }

        // Not readonly: the copy sets them.
        List<PersistentCall> m_persistent = new();
        List<Delegate> m_listeners = new();
        List<Delegate> Listeners => m_listeners ??= new List<Delegate>();
        List<PersistentCall> Persistent => m_persistent ??= new();

        protected void AddCall(Delegate call) { if (call != null) Listeners.Add(call); }
        protected void RemoveCall(Delegate call)
        {
            int i = Listeners.FindIndex(d => d.Equals(call));
            if (i >= 0) Listeners.RemoveAt(i);
        }

        public void RemoveAllListeners() => Listeners.Clear();
        public int GetPersistentEventCount() => Persistent.Count;
        public void SetPersistentListenerState(int index, UnityEventCallState state)
        {
            if (index >= 0 && index < Persistent.Count) m_persistent[index].state = state;
        }

        /// <summary>Host hook (what the editor's wiring stores in a prefab): target's method (public or not, taking the
        /// event's arguments, or with argument the string, number or flag it is called with on a no-argument event: a button's
        /// click) becomes a persistent listener.</summary>
        public void AddPersistentListener(Object target, string methodName, string argument = null) => Persistent.Add(new PersistentCall
        {
            target = target,
            argument = argument,
            method = (argument == null ? Method(target, methodName, Arguments()) : Method(target, methodName, typeof(string)) ?? Method(target, methodName, typeof(int)) ?? Method(target, methodName, typeof(bool)))
                ?? target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new MissingMethodException(target.GetType().FullName, methodName),
        });

        // the method of that name taking those arguments (an overload is picked by them, as the editor's call records them)
        static MethodInfo Method(Object target, string name, params Type[] arguments) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments, null);

        // the event's argument types (those of the UnityEvent<…> it is)
        Type[] Arguments()
        {
            for (var t = GetType(); t != null; t = t.BaseType)
                if (t.IsGenericType && t.Namespace == typeof(UnityEventBase).Namespace) return t.GetGenericArguments();
            return Type.EmptyTypes;
        }

        // The calls to make now (action: the event's UnityAction type): persistent ones that are on and whose object is
        // not destroyed, then the run-time listeners, copied so a listener may add or remove listeners while the event runs.
        protected List<Delegate> Calls(Type action)
        {
            var calls = new List<Delegate>();
            foreach (var p in Persistent)
                if (p.state != UnityEventCallState.Off && !Object.IsNull(p.target))
                    calls.Add(p.argument == null && p.method.GetParameters().Length > 0 ? Delegate.CreateDelegate(action, p.target, p.method)
                        : Without(action, p.argument == null ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), p.target, p.method) : With(p)));
            calls.AddRange(Listeners);
            return calls;
        }

        // a call that takes none of the event's arguments (a no-argument method, or one with its static argument), made as
        // the event's action: it drops them
        static Delegate Without(Type action, UnityAction call)
        {
            if (action == typeof(UnityAction)) return call;
            var args = action.GetMethod("Invoke").GetParameters().Select(a => Expression.Parameter(a.ParameterType)).ToArray();
            return Expression.Lambda(action, Expression.Invoke(Expression.Constant(call)), args).Compile();
        }

        // the static argument as the method takes it: a string, an int (an index the editor holds) or a bool (SetActive's)
        static UnityAction With(PersistentCall p)
        {
            if (p.method.GetParameters()[0].ParameterType == typeof(bool))
            {
                var flag = (UnityAction<bool>)Delegate.CreateDelegate(typeof(UnityAction<bool>), p.target, p.method);
                return () => flag(bool.Parse(p.argument));
            }
            if (p.method.GetParameters()[0].ParameterType == typeof(int))
            {
                var number = (UnityAction<int>)Delegate.CreateDelegate(typeof(UnityAction<int>), p.target, p.method);
                return () => number(int.Parse(p.argument));
            }
            var call = (UnityAction<string>)Delegate.CreateDelegate(typeof(UnityAction<string>), p.target, p.method);
            return () => call(p.argument);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) => AddCall(call);
        public void RemoveListener(UnityAction call) => RemoveCall(call);
        public void Invoke() { foreach (var c in Calls(typeof(UnityAction))) ((UnityAction)c)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
        public void Invoke(T0 arg0) { foreach (var c in Calls(typeof(UnityAction<T0>))) ((UnityAction<T0>)c)(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (var c in Calls(typeof(UnityAction<T0, T1>))) ((UnityAction<T0, T1>)c)(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (var c in Calls(typeof(UnityAction<T0, T1, T2>))) ((UnityAction<T0, T1, T2>)c)(arg0, arg1, arg2); }
    }
}
