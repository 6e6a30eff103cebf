// Stand-in for the Unity engine (UnityEngine.Animator and friends): keeps parameter values and the state played;
// nothing is animated. Triggers stay set until ResetTrigger. The clips' animation events (asset data) come from the
// host (Animator.ClipEvents) and are sent to the Animator's GameObject as the clip's time passes; an event that names a
// StateMachineBehaviour class runs that behaviour's OnStateExit then (the clip's state is left), or its OnStateEnter when
// it names that too ("Class.OnStateEnter": the state is entered). The behaviours the states hold, with their serialized
// fields, come from the host too (Animator.StateBehaviours), and so do the children a state shows or hides (Animator.StateShows).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2, Fixed = 1 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; } = "";
        public int nameHash => Animator.StringToHash(name);
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_hash;
        internal string m_name;
        internal float m_time, m_length;
        public int fullPathHash => m_hash;
        public int shortNameHash => m_hash;
        public int nameHash => m_hash;
        public float normalizedTime => m_length > 0 ? m_time / m_length : 1f;
        public float length => m_length;
        public float speed => 1f;
        public float speedMultiplier => 1f;
        public int tagHash => 0;
        public bool loop => false;
        public bool IsName(string name) => m_name == name || Animator.StringToHash(name) == m_hash;
        public bool IsTag(string tag) => false;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }

    public class Motion : Object { }

    public class AnimationClip : Motion
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool isLooping => wrapMode == WrapMode.Loop;
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent evt) => events = events.Concat(new[] { evt }).ToArray();
    }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
        /// <summary>Parameters an Animator using this controller starts with (the host or a loader may fill them).</summary>
        public List<AnimatorControllerParameter> Parameters { get; } = new List<AnimatorControllerParameter>();
    }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        readonly Dictionary<string, AnimationClip> m_overrides = new Dictionary<string, AnimationClip>();
        public AnimationClip this[string name] { get => m_overrides.TryGetValue(name, out var c) ? c : null; set => m_overrides[name] = value; }
        public AnimationClip this[AnimationClip clip] { get => this[clip.name]; set => this[clip.name] = value; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, AnimatorControllerParameter> m_params = new Dictionary<int, AnimatorControllerParameter>();
        readonly Dictionary<int, object> m_values = new Dictionary<int, object>();
        readonly Dictionary<int, AnimatorStateInfo> m_states = new Dictionary<int, AnimatorStateInfo>();
        RuntimeAnimatorController m_controller;

        /// <summary>Host hook: the animation events of what an Animator plays, as the clips hold them: (animator, what it
        /// plays: "" for its default state when enabled, else the trigger set or the state played) → (seconds into the
        /// clip, function) pairs, or null. Each function is sent to the Animator's GameObject when its time comes.</summary>
        public static Func<Animator, string, (float time, string function)[]> ClipEvents;
        /// <summary>Host hook: the behaviours the states of an Animator's controller hold (asset data), or null; a behaviour
        /// an event names that is not among them is made blank.</summary>
        public static Func<Animator, StateMachineBehaviour[]> StateBehaviours;
        /// <summary>Host hook: what the state an Animator plays shows and hides, as its clip sets them active (asset data):
        /// (animator, the trigger set or the state played) → (child path under the Animator's object, shown) pairs, or null.</summary>
        public static Func<Animator, string, (string path, bool shown)[]> StateShows;
        static readonly List<(Animator animator, float at, string function)> s_events = new List<(Animator, float, string)>();

        void Schedule(string what)
        {
            foreach (var (path, shown) in StateShows?.Invoke(this, what) ?? new (string, bool)[0]) transform.Find(path)?.gameObject.SetActive(shown);
            var events = ClipEvents?.Invoke(this, what);
            if (events == null) return;
            s_events.RemoveAll(e => e.animator == this);
            foreach (var (time, function) in events) s_events.Add((this, Time.time + time / Math.Max(speed, 1e-3f), function));
        }

        internal override void SendEnable() => Schedule("");

        /// <summary>Sends the animation events that are due (the frame loop calls it after Update). An Animator that is
        /// gone or inactive plays nothing: its events are dropped.</summary>
        internal static void FireDue()
        {
            foreach (var e in s_events.ToArray())
            {
                if (!Object.IsNull(e.animator) && e.at > Time.time) continue;
                s_events.Remove(e);
                if (Object.IsNull(e.animator) || !e.animator.isActiveAndEnabled) continue;
                // a StateMachineBehaviour class named instead of a function: the behaviour of the state that is left then
                // (or entered: "Class.OnStateEnter")
                var enter = e.function.EndsWith(".OnStateEnter");
                if (Behaviour(enter ? e.function.Substring(0, e.function.Length - 13) : e.function) is Type b)
                {
                    var held = StateBehaviours?.Invoke(e.animator)?.FirstOrDefault(s => s.GetType() == b) ?? (StateMachineBehaviour)ScriptableObject.CreateInstance(b);
                    if (enter) held.OnStateEnter(e.animator, e.animator.GetCurrentAnimatorStateInfo(0), 0);
                    else held.OnStateExit(e.animator, e.animator.GetCurrentAnimatorStateInfo(0), 0);
                }
                else
                    e.animator.gameObject.SendMessage(e.function, null, SendMessageOptions.DontRequireReceiver);
            }
        }

        static Type Behaviour(string name) => name.Contains('.') ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name))
            .FirstOrDefault(t => t != null && typeof(StateMachineBehaviour).IsAssignableFrom(t)) : null;

        public static int StringToHash(string name)
        {
            // stable hash of the name (same name, same hash)
            unchecked { int h = (int)2166136261; foreach (char c in name ?? "") h = (h ^ c) * 16777619; return h; }
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_controller;
            set
            {
                m_controller = value;
                if (value != null) foreach (var p in value.Parameters) AddParameter(p.name, p.type);
            }
        }
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool applyRootMotion { get; set; }
        public bool logWarnings { get; set; } = true;
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public bool fireEvents { get; set; } = true;
        public bool isInitialized => m_controller != null;
        public bool hasBoundPlayables => m_controller != null;
        public int layerCount => 1;
        public Avatar avatar { get; set; }

        /// <summary>The parameters known: those of the controller and every name set so far.</summary>
        public AnimatorControllerParameter[] parameters => m_params.Values.ToArray();
        public int parameterCount => m_params.Count;
        public AnimatorControllerParameter GetParameter(int index) => parameters[index];

        /// <summary>Declares a parameter (used by a loader or the host; Set* declares unknown names too).</summary>
        public void AddParameter(string name, AnimatorControllerParameterType type)
        {
            int h = StringToHash(name);
            if (!m_params.ContainsKey(h)) m_params[h] = new AnimatorControllerParameter { name = name, type = type };
        }
        void Set(int hash, string name, AnimatorControllerParameterType type, object value)
        {
            if (!m_params.ContainsKey(hash)) m_params[hash] = new AnimatorControllerParameter { name = name ?? hash.ToString(), type = type };
            m_values[hash] = value;
        }
        T Get<T>(int hash, T def) => m_values.TryGetValue(hash, out var v) && v is T t ? t : def;

        public void SetTrigger(string name) { Set(StringToHash(name), name, AnimatorControllerParameterType.Trigger, true); Schedule(name); }
        public void SetTrigger(int id) => Set(id, null, AnimatorControllerParameterType.Trigger, true);
        public void ResetTrigger(string name) => Set(StringToHash(name), name, AnimatorControllerParameterType.Trigger, false);
        public void ResetTrigger(int id) => Set(id, null, AnimatorControllerParameterType.Trigger, false);
        public void SetBool(string name, bool value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Bool, value);
        public void SetBool(int id, bool value) => Set(id, null, AnimatorControllerParameterType.Bool, value);
        public bool GetBool(string name) => Get(StringToHash(name), false);
        public bool GetBool(int id) => Get(id, false);
        public void SetInteger(string name, int value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Int, value);
        public void SetInteger(int id, int value) => Set(id, null, AnimatorControllerParameterType.Int, value);
        public int GetInteger(string name) => Get(StringToHash(name), 0);
        public int GetInteger(int id) => Get(id, 0);
        public void SetFloat(string name, float value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Float, value);
        public void SetFloat(int id, float value) => Set(id, null, AnimatorControllerParameterType.Float, value);
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public void SetFloat(int id, float value, float dampTime, float deltaTime) => SetFloat(id, value);
        public float GetFloat(string name) => Get(StringToHash(name), 0f);
        public float GetFloat(int id) => Get(id, 0f);
        /// <summary>True while the trigger is set (not a Unity member; for the host's checks).</summary>
        public bool IsTriggerSet(string name) => Get(StringToHash(name), false);

        public void Play(string stateName) => Play(stateName, -1, 0f);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            var h = StringToHash(stateName);
            Schedule(stateName);
            m_states[Math.Max(0, layer)] = new AnimatorStateInfo { m_hash = h, m_name = stateName, m_length = 1f, m_time = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime };
        }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) =>
            m_states[Math.Max(0, layer)] = new AnimatorStateInfo { m_hash = stateNameHash, m_length = 1f, m_time = normalizedTime };
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0f) => Play(stateName, layer, normalizedTimeOffset);
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) => Play(stateName, layer, 0f);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => m_states.TryGetValue(layerIndex, out var s) ? s : default;
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
        public bool IsInTransition(int layerIndex) => false;
        public bool HasState(int layerIndex, int stateID) => true;
        public int GetLayerIndex(string layerName) => layerName == "Base Layer" ? 0 : -1;
        public string GetLayerName(int layerIndex) => layerIndex == 0 ? "Base Layer" : null;
        public float GetLayerWeight(int layerIndex) => 1f;
        public void SetLayerWeight(int layerIndex, float weight) { }
        public void Update(float deltaTime)
        {
            foreach (var k in m_states.Keys.ToList()) { var s = m_states[k]; s.m_time += deltaTime * speed; m_states[k] = s; }
        }
        public void Rebind() { m_values.Clear(); m_states.Clear(); }
        public void WriteDefaultValues() { }
        public T GetBehaviour<T>() where T : StateMachineBehaviour => null;
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0];
    }

    public class Avatar : Object { }

    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool Play() { isPlaying = clip != null; return isPlaying; }
        public bool Play(string animation) { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
        public void Stop(string name) { isPlaying = false; }
        public bool IsPlaying(string name) => isPlaying;
    }
}
