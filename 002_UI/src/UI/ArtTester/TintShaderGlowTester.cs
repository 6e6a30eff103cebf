/*
 * Edit-mode harness for TintShader. Glow starts a tint glow, a black glow, or both, with the same
 * up/stay/down timing, each going from the shader's original color to the chosen one. GlowShadow
 * separately runs the shadow effect from the shadow fields.
 */
using UnityEngine;
using Views.Components;

namespace UI.ArtTester
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(TintShader))]
    public class TintShaderGlowTester : MonoBehaviour
    {
        [Header("Timing")]
        public float UpTime;
        public float StayTime = .1f;
        public float DownTime = 1f;

        [Header("Tint")]
        public bool GlowTint;
        public Color TintColor = Color.white;
        public float TintPower = 1f;

        [Header("Black")]
        public bool GlowBlack = true;
        public Color BlackColor = Color.white;
        public float BlackPower = 1f;

        [Header("Shadow")]
        public float ShadowStartScale = 1.2f;
        public float ShadowDownTime = .2f;
        public Color ShadowStartColor = Color.white;
        public Color ShadowEndColor = Color.gray;
        public Vector2 ShadowStartOff = Vector2.zero;

        public void Glow()
        {
            TintShader ts = GetComponent<TintShader>();

            // The two flags are independent: with both off, Glow does nothing, and with both on,
            // both glows start in the same call.
            if (GlowTint)
            {
                ts.GlowTint(TintPower, UpTime, StayTime, DownTime, ts.TintColorOrg, TintColor);
            }

            if (GlowBlack)
            {
                ts.GlowBlack(BlackPower, UpTime, StayTime, DownTime, ts.BlackColorOrg, BlackColor);
            }
        }

        public void GlowShadow()
        {
            TintShader ts = GetComponent<TintShader>();
            // The shadow uses only ShadowDownTime for timing, not the shared Up/Stay/Down fields.
            ts.GlowShadow(ShadowStartScale, ShadowDownTime, ShadowStartColor, ShadowEndColor, ShadowStartOff);
        }
    }
}
