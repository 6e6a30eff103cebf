// Stand-in for the DOTween tweening library (DG.Tweening.Ease, PathType, PathMode, RotateMode) and the easing curves
// it applies: the standard ease formulas, computed here.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        InOutCubic,
        OutQuint,
        OutBack,
        InOutElastic,
    }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    public enum RotateMode { Fast, FastBeyond360 }

    internal static class Easing
    {
        /// <summary>Eased fraction for a linear fraction t in [0, 1]; a curve, when set, wins.</summary>
        public static float Evaluate(Ease ease, AnimationCurve curve, float t)
        {
            if (curve != null) return curve.Evaluate(t);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Pow(-2f * t + 2f, 3) / 2f;
                case Ease.OutQuint: return 1f - Pow(1f - t, 5);
                case Ease.OutBack:
                {
                    const float c1 = 1.70158f, c3 = c1 + 1f;
                    float u = t - 1f;
                    return 1f + c3 * u * u * u + c1 * u * u;
                }
                case Ease.InOutElastic:
                {
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    const float c5 = (float)(2 * Math.PI / 4.5);
                    return t < 0.5f
                        ? -(float)(Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * c5)) / 2f
                        : (float)(Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * c5)) / 2f + 1f;
                }
                default: return 1f - (1f - t) * (1f - t);   // OutQuad, the default ease
            }
        }

        static float Pow(float x, int n) => (float)Math.Pow(x, n);
    }
}
