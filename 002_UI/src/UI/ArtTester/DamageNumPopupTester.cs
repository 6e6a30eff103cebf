/*
 * Inspector harness that runs in edit mode and passes its timing, scale and vertical speed fields
 * unchanged to DamageNumPopup.Popup. The RequireComponent attribute keeps that component attached
 * to the same object.
 */
using UnityEngine;
using Views.Components;

namespace UI.ArtTester
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(DamageNumPopup))]
    public class DamageNumPopupTester : MonoBehaviour
    {
        [Header("Timing")]
        public float UpTime;
        public float DownTime = .25f;
        public float StayTime = 1f;
        public float FadeTime = 1f;

        [Header("Scale")]
        public float UpScale = 2f;
        public float DownScale = 1f;

        [Header("Movement")]
        public float OffYSpeed = 1f;

        public void Popup()
        {
            DamageNumPopup comp = GetComponent<DamageNumPopup>();
            comp.Popup(UpTime, DownTime, StayTime, FadeTime, UpScale, DownScale, OffYSpeed);
        }
    }
}
