// Stand-in for the Unity engine (UnityEngine.Events): UnityAction delegates and UnityEvent, whose Invoke
// calls the listeners added at run time (and any persistent ones, which stay on unless set Off).
using System;
using System.Collections.Generic;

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
        // Listeners wired in the editor; none exist here, but their state can still be read and set.
        // Not readonly: an Instantiate copy gets these lists copied without the run-time listeners, as in the engine.
        List<(Delegate call, UnityEventCallState state)> m_persistent = new();
        List<Delegate> m_listeners = new();
        List<Delegate> Listeners => m_listeners ??= new List<Delegate>();
        List<(Delegate call, UnityEventCallState state)> Persistent => m_persistent ??= new();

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
            if (index >= 0 && index < Persistent.Count) m_persistent[index] = (m_persistent[index].call, state);
        }

        // The calls to make now: persistent ones that are on, then the run-time listeners, copied so a
        // listener may add or remove listeners while the event runs.
        protected List<Delegate> Calls()
        {
            var calls = new List<Delegate>();
            foreach (var p in Persistent) if (p.state != UnityEventCallState.Off && p.call != null) calls.Add(p.call);
            calls.AddRange(Listeners);
            return calls;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) => AddCall(call);
        public void RemoveListener(UnityAction call) => RemoveCall(call);
        public void Invoke() { foreach (var c in Calls()) ((UnityAction)c)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
        public void Invoke(T0 arg0) { foreach (var c in Calls()) ((UnityAction<T0>)c)(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (var c in Calls()) ((UnityAction<T0, T1>)c)(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (var c in Calls()) ((UnityAction<T0, T1, T2>)c)(arg0, arg1, arg2); }
    }
}
