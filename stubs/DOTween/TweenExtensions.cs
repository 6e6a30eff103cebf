// Stand-in for the DOTween tweening library (DG.Tweening.TweenExtensions, TweenSettingsExtensions): controlling a
// tween (Kill, Pause, Play, Restart, IsPlaying), its settings and callbacks, and building sequences.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good (completing it first when asked) and fires OnKill.</summary>
        public static void Kill(this Tween t, bool complete = false) => t?.Kill(complete);

        public static bool IsActive(this Tween t) => t != null && t.active;

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.complete) t.playing = true;
            return t;
        }

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f) => t?.Restart(includeDelay, changeDelayTo);

        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing;
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// These setters write the field without checks, so a null tween throws
        /// NullReferenceException and a killed or already started tween still takes the value.
        /// DOTween returns early for a null or inactive tween, and its SetLoops and SetDelay also
        /// ignore a tween that has already started.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.easeCurve = null; return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.easeCurve = animCurve; return t; }
        public static T SetAutoKill<T>(this T t) where T : Tween { t.autoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>true: the tween runs on unscaled time (goes on while the game's time scale is 0).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.AddTween(s.Duration, t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.AddTween(s.LastStart, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.AddTween(atPosition, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.AddInterval(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.AddCallback(s.Duration, callback); return s; }
    }
}
