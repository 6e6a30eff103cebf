// Stand-in for the Unity engine's player loop and UnityEngine.Time: the host drives frames through HostLoop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The frame driver the host calls. One frame: scene loads due, Start (before a behaviour's first Update),
    /// FixedUpdate, Update, Invoke timers, coroutines, LateUpdate, end-of-frame coroutines, destroys due.
    /// Time advances by <see cref="FrameSeconds"/> (unscaled) per frame.
    /// </summary>
    public static class HostLoop
    {
        /// <summary>Seconds of game time per frame (before timeScale). Default 1/30 s.</summary>
        public static float FrameSeconds { get; set; } = 1f / 30f;
        /// <summary>When true, RunFrame sleeps so that frames keep to real time.</summary>
        public static bool RealTime { get; set; }
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Frames run so far.</summary>
        public static int FramesRun => Time.frameCount;

        public static void RunFrame() => PlayerLoop.RunFrame();
        public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) PlayerLoop.RunFrame(); }
        /// <summary>Runs frames until the condition holds or maxFrames have run; true when it holds.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !QuitRequested; i++) { if (condition()) return true; PlayerLoop.RunFrame(); }
            return condition();
        }
        /// <summary>Sends OnApplicationQuit to every live behaviour.</summary>
        public static void Shutdown() => PlayerLoop.SendToAll("OnApplicationQuit", null);
        /// <summary>Sends OnApplicationPause(paused) to every live behaviour.</summary>
        public static void Pause(bool paused) => PlayerLoop.SendToAll("OnApplicationPause", paused);
        /// <summary>Sends OnApplicationFocus(focus) to every live behaviour.</summary>
        public static void Focus(bool focus) => PlayerLoop.SendToAll("OnApplicationFocus", focus);
    }

    public static class Time
    {
        internal static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();
        static float s_timeScale = 1f;
        /// <summary>
        /// Inside FixedUpdate this stub still returns the frame's time, while Unity returns
        /// fixedTime there; only deltaTime switches to the fixed step.
        /// </summary>
        public static float time { get; internal set; }
        static float s_deltaTime;
        public static float deltaTime { get => inFixedTimeStep ? fixedDeltaTime : s_deltaTime; internal set => s_deltaTime = value; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        /// <summary>
        /// Gives the frame's unscaled time, where Unity gives the unscaled time of the last fixed
        /// step.
        /// </summary>
        public static float fixedUnscaledTime => unscaledTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        /// <summary>
        /// Equals deltaTime in this stub, unlike Unity, which smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        /// <summary>
        /// Only stored: a frame's deltaTime here is always FrameSeconds times timeScale, never
        /// capped by this value as Unity caps it.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static float timeSinceLevelLoad => time - PlayerLoop.s_levelLoadTime;
        public static float timeScale { get => s_timeScale; set => s_timeScale = value < 0 ? 0 : value; }
        public static int frameCount { get; internal set; }
        public static int renderedFrameCount => frameCount;
        public static bool inFixedTimeStep { get; internal set; }
        public static float realtimeSinceStartup => (float)s_clock.Elapsed.TotalSeconds;
        public static double realtimeSinceStartupAsDouble => s_clock.Elapsed.TotalSeconds;
        public static double timeAsDouble => time;
        public static double unscaledTimeAsDouble => unscaledTime;
    }

    internal static class PlayerLoop
    {
        static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
        static readonly List<(Object obj, float at)> s_destroyQueue = new List<(Object, float)>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<Action> s_nextFrame = new List<Action>();
        internal static float s_levelLoadTime;
        static readonly List<AsyncOperation> s_polled = new List<AsyncOperation>();
        internal static void Poll(AsyncOperation op) => s_polled.Add(op);
        static double s_lastReal;

        class InvokeEntry { public MonoBehaviour target; public string method; public float at; public float repeat; }

        public static void Register(Behaviour b) { if (!s_behaviours.Contains(b)) s_behaviours.Add(b); }
        public static void Unregister(Component c)
        {
            if (c is Behaviour b) s_behaviours.Remove(b);
            if (c is MonoBehaviour mb) s_invokes.RemoveAll(i => i.target == (object)mb);
        }

        public static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroyQueue.Add((obj, Time.time + Math.Max(0f, delay)));
        }

        public static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { target = mb, method = method, at = Time.time + Math.Max(0f, time), repeat = repeat });
        }
        public static void CancelInvoke(MonoBehaviour mb, string method) =>
            s_invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
        public static bool IsInvoking(MonoBehaviour mb, string method) =>
            s_invokes.Any(i => i.target == (object)mb && (method == null || i.method == method));

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (var b in s_behaviours.ToArray())
                if (b is MonoBehaviour mb && !Object.IsNull(mb) && mb.m_enabled && mb.m_gameObject != null && mb.m_gameObject.activeInHierarchy)
                    yield return mb;
        }

        public static void SendToAll(string message, object arg)
        {
            foreach (var mb in Live())
                if (arg == null) Messages.Call(mb, message); else Messages.Call(mb, message, arg);
        }

        static void AdvanceTime()
        {
            float dt = HostLoop.FrameSeconds;
            if (HostLoop.RealTime)
            {
                double now = Time.s_clock.Elapsed.TotalSeconds;
                double wait = s_lastReal + dt - now;
                if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
                s_lastReal = Time.s_clock.Elapsed.TotalSeconds;
            }
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += dt * Time.timeScale;
        }

        // behaviours made by another's Start are started in the same pass, before any Update
        static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (var mb in Live())
                {
                    if (mb.m_started) continue;
                    mb.m_started = any = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        public static void RunFrame()
        {
            AdvanceTime();
            // work queued for this frame (scene loads, async operations)
            var queued = s_nextFrame.ToArray(); s_nextFrame.Clear();
            foreach (var a in queued) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

            foreach (var op in s_polled.ToArray()) if (op.isDone) s_polled.Remove(op);

            RunStarts();
            // FixedUpdate: as many steps as fit in the frame's game time
            Time.inFixedTimeStep = true;
            // The number of fixed steps in one frame has no upper bound here, whereas Unity limits
            // a frame's catch-up through maximumDeltaTime.
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (var mb in Live()) Messages.Call(mb, "FixedUpdate");
                StepCoroutines(Coroutine.Phase.FixedUpdate);
            }
            Time.inFixedTimeStep = false;
            foreach (var mb in Live()) if (mb.m_started) Messages.Call(mb, "Update");
            RunInvokes();
            Animator.FireDue();
            StepCoroutines(Coroutine.Phase.Update);
            foreach (var mb in Live()) if (mb.m_started) Messages.Call(mb, "LateUpdate");
            RunStarts();  // behaviours added this frame get Start before the next frame's Update
            StepCoroutines(Coroutine.Phase.EndOfFrame);
            RunDestroys();
        }

        static void RunInvokes()
        {
            foreach (var inv in s_invokes.ToArray())
            {
                if (inv.at > Time.time) continue;
                if (Object.IsNull(inv.target)) { s_invokes.Remove(inv); continue; }
                if (inv.repeat > 0) inv.at += inv.repeat; else s_invokes.Remove(inv);
                if (inv.target.m_gameObject.activeInHierarchy || inv.repeat <= 0) Messages.Call(inv.target, inv.method);
            }
        }

        static void StepCoroutines(Coroutine.Phase phase)
        {
            foreach (var co in s_coroutines.ToArray())
                if (!co.m_finished) co.Resume(phase);
        }

        static void RunDestroys()
        {
            var due = s_destroyQueue.Where(d => d.at <= Time.time + 1e-6f).ToList();
            foreach (var d in due) s_destroyQueue.Remove(d);
            foreach (var d in due) if (!Object.IsNull(d.obj)) d.obj.DestroyNow();
        }

        internal static void DestroyAllPendingNow()
        {
            var all = s_destroyQueue.ToList(); s_destroyQueue.Clear();
            foreach (var d in all) if (!Object.IsNull(d.obj)) d.obj.DestroyNow();
        }
    }
}
