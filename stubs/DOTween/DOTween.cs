// Stand-in for the DOTween tweening library (DG.Tweening.DOTween): creates tweens and sequences and runs them.
// A hidden behaviour on a DontDestroyOnLoad object advances every running tween once per host frame.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, Lerp.Float);

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
            => new TweenerCore<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration, Lerp.Vector2);

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, Lerp.Vector3);

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration, Lerp.Color);

        /// <summary>A tween with no getter: the value runs from startValue to endValue through the setter.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
            => new TweenerCore<float, float, FloatOptions>(setter, startValue, endValue, duration, Lerp.Float);

        /// <summary>Tweens only the alpha of a colour.</summary>
        public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
            => new TweenerCore<Color, Color, ColorOptions>(getter, setter, new Color(0f, 0f, 0f, endValue), duration, Lerp.Alpha);

        public static Sequence Sequence() => new Sequence();

        /// <summary>The live tweens whose target is the given object, or null when there are none.</summary>
        public static List<Tween> TweensByTarget(object target, bool playingOnly = false, List<Tween> fillableList = null)
        {
            var list = fillableList ?? new List<Tween>();
            foreach (var t in TweenManager.ByTarget(target))
                if (!playingOnly || t.playing) list.Add(t);
            return list.Count > 0 ? list : null;
        }
    }

    /// <summary>Interpolations of the value types the tweens animate.</summary>
    internal static class Lerp
    {
        public static float Float(float a, float b, float t) => a + (b - a) * t;
        public static UnityEngine.Vector2 Vector2(UnityEngine.Vector2 a, UnityEngine.Vector2 b, float t) => new UnityEngine.Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        public static UnityEngine.Vector3 Vector3(UnityEngine.Vector3 a, UnityEngine.Vector3 b, float t) => new UnityEngine.Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        public static UnityEngine.Color Color(UnityEngine.Color a, UnityEngine.Color b, float t) => new UnityEngine.Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        public static UnityEngine.Color Alpha(UnityEngine.Color a, UnityEngine.Color b, float t) => new UnityEngine.Color(a.r, a.g, a.b, a.a + (b.a - a.a) * t);
    }

    /// <summary>Keeps the running tweens and advances them each frame.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> s_tweens = new List<Tween>();
        static TweenDriver s_driver;

        public static void Add(Tween t)
        {
            s_tweens.Add(t);
            if (s_driver == null)
            {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                s_driver = go.AddComponent<TweenDriver>();
            }
        }

        public static void Remove(Tween t) => s_tweens.Remove(t);

        public static IEnumerable<Tween> ByTarget(object target)
        {
            foreach (var t in s_tweens.ToArray())
                if (t.active && t.target != null && Equals(t.target, target)) yield return t;
        }

        public static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in s_tweens.ToArray())
            {
                if (!t.active || t.owner != null) continue;
                try { t.Advance(t.independentUpdate ? unscaledDeltaTime : deltaTime); }
                catch (System.Exception e)
                {
                    // a tween whose target has gone is dropped, the others go on
                    Debug.LogWarning("DOTween: tween killed after an error in its update: " + e.Message);
                    t.KillNow();
                }
            }
        }
    }

    /// <summary>The hidden behaviour that hands each host frame to the tweens.</summary>
    internal sealed class TweenDriver : MonoBehaviour
    {
        void Update() => TweenManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
}
