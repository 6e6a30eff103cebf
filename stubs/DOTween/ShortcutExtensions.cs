// Stand-in for the DOTween tweening library (DG.Tweening.ShortcutExtensions, DOTweenModuleUI, DOTweenModuleSprite):
// the DO* shortcuts the game calls on Transform, RectTransform and SpriteRenderer. Each tween targets its component.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            int n = 0;
            foreach (var t in TweenManager.ByTarget(target)) { t.Kill(complete); n++; }
            return n;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Vec3(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Vec3(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration);

        /// <summary>Moves only x; the tween's value is the whole local position, so a Vector3 can change its end.</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Vec3(target, () => target.localPosition, v => { var p = target.localPosition; p.x = Snap(v, snapping).x; target.localPosition = p; },
                    new Vector3(endValue, 0f, 0f), duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Vec3(target, () => target.localPosition, v => { var p = target.localPosition; p.y = Snap(v, snapping).y; target.localPosition = p; },
                    new Vector3(0f, endValue, 0f), duration);

        /// <summary>Turns the local Euler angles straight to the given ones (FastBeyond360 spins past 360).</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Vec3(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
            => Vec3(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        /// <summary>Moves along a path from the current position through the waypoints (Catmull-Rom or straight lines).</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            var points = (Vector3[])path.Clone();
            Vector3 end = points.Length > 0 ? points[points.Length - 1] : target.position;
            // pathMode, resolution and gizmoColor are ignored in this stub, and its value type is
            // Vector3, while DOTween's DOPath returns TweenerCore<Vector3, Path, PathOptions> and
            // uses resolution to subdivide curved paths.
            return Vec3(target, () => target.position, v => target.position = v, end, duration, (start, _, f) => PathPoint(start, points, pathType, f));
        }

        static Vector3 PathPoint(Vector3 start, Vector3[] waypoints, PathType type, float f)
        {
            int segments = waypoints.Length;
            if (segments == 0) return start;
            Vector3 P(int i) => i <= 0 ? start : waypoints[Math.Min(i, segments) - 1];
            // Each waypoint segment gets an equal share of the time whatever its length, unlike
            // DOTween, which moves along the path at constant speed by measured length; with two
            // waypoints, f = 0.75 gives s = 1.5, k = 1, u = 0.5, so the point is at the middle of
            // the second segment even if that segment is far longer than the first.
            float s = Mathf.Clamp01(f) * segments;
            int k = Math.Min((int)s, segments - 1);
            float u = s - k;
            Vector3 p1 = P(k), p2 = P(k + 1);
            if (type == PathType.Linear) return Lerp.Vector3(p1, p2, u);
            Vector3 p0 = P(k - 1), p3 = P(k + 2);
            float u2 = u * u, u3 = u2 * u;
            return new Vector3(
                CatmullRom(p0.x, p1.x, p2.x, p3.x, u, u2, u3),
                CatmullRom(p0.y, p1.y, p2.y, p3.y, u, u2, u3),
                CatmullRom(p0.z, p1.z, p2.z, p3.z, u, u2, u3));
        }

        static float CatmullRom(float p0, float p1, float p2, float p3, float u, float u2, float u3)
            => 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);

        internal static TweenerCore<Vector3, Vector3, VectorOptions> Vec3(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue,
            float duration, Func<Vector3, Vector3, float, Vector3> lerp = null)
        {
            var t = new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, lerp ?? Lerp.Vector3);
            t.target = target;
            return t;
        }

        internal static Vector3 Snap(Vector3 v, bool snapping)
            => snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
    }

    public static class DOTweenModuleUI
    {
        /// <summary>Moves only x of the 3D anchored position.</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3DX(this RectTransform target, float endValue, float duration, bool snapping = false)
            => ShortcutExtensions.Vec3(target, () => target.anchoredPosition3D,
                v => { var p = target.anchoredPosition3D; p.x = ShortcutExtensions.Snap(v, snapping).x; target.anchoredPosition3D = p; },
                new Vector3(endValue, 0f, 0f), duration);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            var t = new TweenerCore<Vector2, Vector2, VectorOptions>(() => target.sizeDelta,
                v => target.sizeDelta = snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v, endValue, duration, Lerp.Vector2);
            t.target = target;
            return t;
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.color, c => target.color = c, endValue, duration);
            t.target = target;
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            var t = DOTween.ToAlpha(() => target.color, c => target.color = c, endValue, duration);
            t.target = target;
            return t;
        }
    }
}
