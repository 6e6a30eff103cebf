/*
 * Drives an Animator gauge from Value through its Gauge float parameter, applied once Start has
 * run and again on each later enable.
 */
using Entitas;
using UnityEngine;

namespace UI.EmbassyComponent
{
    public class ProgressBar : MonoBehaviour
    {
        private bool _isInitialized;
        public float Value;
        public Animator Animator;

        private void OnEnable()
        {
            if (_isInitialized)
            {
                UpdateGaugeBar();
            }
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

        /// <summary>
        /// Before Start this only stores the value, and Start then applies it.
        /// </summary>
        public void Set(float value)
        {
            Value = value;
            
            if (_isInitialized)
            {
                UpdateGaugeBar();
            }
        }
    }
}
