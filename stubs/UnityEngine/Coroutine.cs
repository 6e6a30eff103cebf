// Stand-in for the Unity engine (UnityEngine.Coroutine and the yield instructions): a coroutine is an IEnumerator
// stack resumed by the host's frames: null waits a frame; WaitForSeconds (scaled), WaitForSecondsRealtime,
// WaitUntil/WaitWhile, WaitForEndOfFrame, WaitForFixedUpdate, a nested IEnumerator or Coroutine, an AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Update, FixedUpdate, EndOfFrame }
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_root;
        internal string m_methodName;
        internal bool m_finished;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        object m_wait;
        int m_lastStepFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner; m_root = routine; m_stack.Push(routine);
            PlayerLoop.s_coroutines.Add(this);
        }

        internal void Stop()
        {
            if (m_finished) return;
            m_finished = true;
            PlayerLoop.s_coroutines.Remove(this);
            m_owner?.m_coroutines.Remove(this);
        }

        // resumes when the awaited thing is done in this phase
        internal void Resume(Phase phase)
        {
            if (m_finished) return;
            if (Object.IsNull(m_owner)) { Stop(); return; }
            switch (m_wait)
            {
                case WaitForEndOfFrame _: if (phase != Phase.EndOfFrame) return; break;
                case WaitForFixedUpdate _: if (phase != Phase.FixedUpdate) return; break;
                default:
                    if (phase != Phase.Update || m_lastStepFrame >= Time.frameCount) return;
                    if (!Ready()) return;
                    break;
            }
            Step();
        }

        bool Ready()
        {
            switch (m_wait)
            {
                case null: return true;
                case WaitForSeconds w: return Time.time >= w.m_until;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case Coroutine co: return co.m_finished;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        internal void Step()
        {
            m_lastStepFrame = Time.frameCount;
            m_wait = null;
            while (!m_finished)
            {
                if (m_stack.Count == 0) { Stop(); return; }
                var top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, m_owner); Stop(); return; }
                if (m_finished) return;
                if (!more) { m_stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { m_stack.Push(nested); continue; }
                if (y is WaitForSeconds ws) ws.m_until = Time.time + ws.m_seconds;
                if (y is Coroutine co && co.m_finished) continue;
                if (y is AsyncOperation op && op.isDone) { m_wait = op; return; }
                m_wait = y;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        internal float m_until;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_until = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                // counts on the frames' unscaled clock, so that a run at full speed keeps the game's pacing
                if (m_until < 0) m_until = Time.unscaledTime + waitTime;
                if (Time.unscaledTime >= m_until) { m_until = -1f; return false; }
                return true;
            }
        }
        public override void Reset() { m_until = -1f; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => !m_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => m_predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        internal float m_progress;
        internal Func<bool> m_poll;   // completes the operation when it returns true (e.g. a finished HTTP call)
        event Action<AsyncOperation> m_completed;
        public bool isDone { get { if (!m_done && m_poll != null && m_poll()) Complete(); return m_done; } }
        public float progress => isDone ? 1f : m_progress;
        /// <summary>
        /// priority and allowSceneActivation are stored but never read in this stub. In Unity,
        /// allowSceneActivation set to false holds a scene load at progress 0.9, with isDone false,
        /// until it is set back to true.
        /// </summary>
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (m_done) value?.Invoke(this); else m_completed += value; }
            remove { m_completed -= value; }
        }
        internal void Complete()
        {
            if (m_done) return;
            m_done = true; m_progress = 1f;
            var c = m_completed; m_completed = null;
            try { c?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
        }
        // completes at the start of the next frame
        internal void CompleteNextFrame() => PlayerLoop.s_nextFrame.Add(Complete);
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset => m_asset;
    }

    public class AssetBundleRequest : ResourceRequest
    {
        public Object[] allAssets { get; internal set; } = new Object[0];
    }
}
