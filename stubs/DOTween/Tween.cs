// Stand-in for the DOTween tweening library (DG.Tweening.Tween, Tweener, Sequence, DG.Tweening.Core.TweenerCore):
// own code written from how the game calls it. A tween advances with the host's frames, sets its value each
// frame with the ease applied, completes and fires its callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    /// <summary>Base of every tween and sequence: timing, loops, ease, play state and callbacks.</summary>
    public abstract class Tween
    {
        public TweenCallback onUpdate;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        internal TweenCallback onStart;

        internal object target;
        internal float delay;
        internal int loops = 1;                 // -1: forever
        internal bool autoKill = true;
        internal bool independentUpdate;        // true: runs on unscaled time
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve easeCurve;
        internal Sequence owner;                // set when nested in a sequence: the sequence drives it

        internal bool active = true;            // false once killed
        internal bool playing = true;
        internal bool complete;
        internal bool started;                  // OnStart fired
        internal float delayElapsed;
        internal float position;                // time inside the current loop
        internal int completedLoops;

        internal Tween() { TweenManager.Add(this); }

        internal abstract float Duration { get; }
        /// <summary>Sets the animated value(s) for a time inside one loop.</summary>
        internal abstract void Render(float loopTime);
        /// <summary>Called once, when the tween first runs after its delay.</summary>
        internal virtual void Startup() { }
        /// <summary>Called when a new loop begins (and on Restart).</summary>
        internal virtual void ResetLoop() { }

        internal float FullDuration => delay + (loops < 0 ? Duration : Duration * loops);

        void EnsureStarted()
        {
            if (started) return;
            started = true;
            Startup();
            onStart?.Invoke();
        }

        /// <summary>Advance a tween that runs by itself (not nested).</summary>
        internal void Advance(float dt)
        {
            if (!active || !playing || complete) return;
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
            }
            EnsureStarted();
            if (!active) return;
            float duration = Duration;
            position += dt;
            if (duration <= 0f && loops < 0)
            {
                Render(0f);
                onUpdate?.Invoke();
                return;
            }
            while (duration > 0f && position >= duration && (loops < 0 || completedLoops < loops - 1))
            {
                Render(duration);
                position -= duration;
                completedLoops++;
                ResetLoop();
                if (!active) return;
            }
            if (duration <= 0f || position >= duration)
            {
                Finish();
                return;
            }
            Render(position);
            onUpdate?.Invoke();
        }

        void Finish()
        {
            position = Duration;
            Render(position);
            onUpdate?.Invoke();
            complete = true;
            playing = false;
            onComplete?.Invoke();
            if (autoKill && active && owner == null) Kill(false);
        }

        /// <summary>Place a nested tween at a time measured from where its sequence put it.</summary>
        internal void GotoNested(float localTime)
        {
            if (!active || complete) return;
            float t = localTime - delay;
            if (t < 0f) return;
            EnsureStarted();
            float duration = Duration;
            int count = loops < 0 ? 1 : Math.Max(1, loops);
            if (duration <= 0f || t >= duration * count)
            {
                position = duration;
                Render(duration);
                onUpdate?.Invoke();
                complete = true;
                onComplete?.Invoke();
                return;
            }
            int loop = (int)(t / duration);
            while (completedLoops < loop) { Render(duration); completedLoops++; ResetLoop(); }
            position = t - loop * duration;
            Render(position);
            onUpdate?.Invoke();
        }

        /// <summary>Back to the start of a loop, for a nested tween whose sequence loops or restarts.</summary>
        internal void Rewind()
        {
            complete = false;
            position = 0f;
            completedLoops = 0;
            delayElapsed = 0f;
            ResetLoop();
        }

        internal void Kill(bool completeFirst)
        {
            if (!active || owner != null) return;   // a nested tween is controlled by its sequence
            if (completeFirst && !complete)
            {
                EnsureStarted();
                position = Duration;
                Render(position);
                onUpdate?.Invoke();
                complete = true;
                onComplete?.Invoke();
            }
            KillNow();
        }

        internal virtual void KillNow()
        {
            if (!active) return;
            active = false;
            playing = false;
            TweenManager.Remove(this);
            onKill?.Invoke();
        }

        internal void Restart(bool includeDelay, float changeDelayTo)
        {
            if (!active) return;
            if (changeDelayTo >= 0f) delay = changeDelayTo;
            Rewind();
            delayElapsed = includeDelay ? 0f : delay;
            playing = true;
            if (started) Render(0f);
        }
    }

    /// <summary>A tween of one value from a start to an end.</summary>
    public abstract class Tweener : Tween
    {
        internal float duration;
        internal override float Duration => duration;

        internal abstract void SetEndValue(object value);
        internal abstract void SetStartValue(object value);
        internal abstract void SnapStartToCurrent();

        internal float EasedFraction(float loopTime)
        {
            float f = duration <= 0f ? 1f : Mathf.Clamp01(loopTime / duration);
            return Easing.Evaluate(ease, easeCurve, f);
        }

        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false) => ChangeEndValue(newEndValue, -1f, snapStartValue);

        public Tweener ChangeEndValue(object newEndValue, float newDuration, bool snapStartValue = false)
        {
            if (!active) return this;
            SetEndValue(newEndValue);
            if (newDuration > 0f) duration = newDuration;
            if (snapStartValue) SnapStartToCurrent();
            complete = false;
            position = 0f;
            completedLoops = 0;
            return this;
        }

        public Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
        {
            if (!active) return this;
            SetStartValue(newStartValue);
            if (newDuration > 0f) duration = newDuration;
            complete = false;
            position = 0f;
            completedLoops = 0;
            return this;
        }
    }

    /// <summary>A timeline of tweens, intervals and callbacks, played as one tween.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        readonly List<Item> items = new List<Item>();
        float intervalEnd;
        float lastStart;

        internal Sequence() { ease = Ease.Linear; }

        internal override float Duration
        {
            get
            {
                float d = intervalEnd;
                foreach (var i in items)
                    d = Math.Max(d, i.at + (i.tween != null ? i.tween.FullDuration : 0f));
                return d;
            }
        }

        internal void AddTween(float at, Tween t)
        {
            if (t == null || t == this || t.owner != null || !t.active) return;
            t.owner = this;
            TweenManager.Remove(t);
            items.Add(new Item { at = at, tween = t });
            lastStart = at;
        }

        internal void AddCallback(float at, TweenCallback cb)
        {
            items.Add(new Item { at = at, callback = cb });
            lastStart = at;
        }

        internal void AddInterval(float interval) { intervalEnd = Duration + Math.Max(0f, interval); }
        internal float LastStart => lastStart;

        /// <summary>
        /// The sequence's own ease is never applied here, because loopTime goes straight to the
        /// items. So SetEase on a Sequence has no effect in this stub, while DOTween eases the
        /// whole timeline.
        /// </summary>
        internal override void Render(float loopTime)
        {
            for (int n = 0; n < items.Count && active; n++)
            {
                var i = items[n];
                if (i.tween != null) i.tween.GotoNested(loopTime - i.at);
                else if (!i.fired && loopTime >= i.at)
                {
                    i.fired = true;
                    i.callback?.Invoke();
                }
            }
        }

        internal override void ResetLoop()
        {
            foreach (var i in items)
            {
                i.fired = false;
                i.tween?.Rewind();
            }
        }

        internal override void KillNow()
        {
            if (!active) return;
            base.KillNow();
            foreach (var i in items.ToArray())
                if (i.tween != null) i.tween.KillNow();
        }
    }
}

namespace DG.Tweening.Core
{
    using DG.Tweening;

    /// <summary>A tween of a value of type T2 read and written through a getter and a setter.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        readonly Func<T2, T2, float, T2> lerp;
        internal T2 startValue;
        internal T2 endValue;
        bool startSet;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T2, T2, float, T2> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        /// <summary>A tween whose start value is given instead of read.</summary>
        internal TweenerCore(DOSetter<T1> setter, T2 startValue, T2 endValue, float duration, Func<T2, T2, float, T2> lerp)
            : this(() => (T1)(object)startValue, setter, endValue, duration, lerp)
        {
            this.startValue = startValue;
            startSet = true;
        }

        internal override void Startup()
        {
            if (!startSet) SnapStartToCurrent();
        }

        internal override void Render(float loopTime)
        {
            setter((T1)(object)lerp(startValue, endValue, EasedFraction(loopTime)));
        }

        internal override void SnapStartToCurrent()
        {
            startValue = (T2)(object)getter();
            startSet = true;
        }

        internal override void SetEndValue(object value) => endValue = Convert(value);
        internal override void SetStartValue(object value) { startValue = Convert(value); startSet = true; }

        static T2 Convert(object value)
        {
            if (value is T2 v) return v;
            if (typeof(T2) == typeof(Vector2) && value is Vector3 v3) return (T2)(object)new Vector2(v3.x, v3.y);
            if (typeof(T2) == typeof(Vector3) && value is Vector2 v2) return (T2)(object)new Vector3(v2.x, v2.y, 0f);
            return (T2)System.Convert.ChangeType(value, typeof(T2), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
