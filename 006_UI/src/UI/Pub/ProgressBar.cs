/*
 * Mirrors Value onto the animator's "Gauge" float. Before Start, Set only stores the value and
 * Start applies it; after Start, Set applies it at once, and OnEnable reapplies it on re-enable.
 */
using UnityEngine;

namespace UI.Pub
{
    public class ProgressBar : MonoBehaviour
    {
        private bool _isInitialized;
        public float Value;

        public Animator Animator;

        private void OnEnable()
        {
            if (!_isInitialized) return;
            UpdateGaugeBar();
        }

        private void Start()
        {
            _isInitialized = true;
            UpdateGaugeBar();
        }

        private void UpdateGaugeBar()
        {
            Animator.SetFloat("Gauge", Value);
        }

        public void Set(float value)
        {
            Value = value;

            if (!_isInitialized) return;
            UpdateGaugeBar();
        }
    }
}
