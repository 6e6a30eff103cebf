using DG.Tweening;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// A gauge that rises instantly but drains at a fixed linear speed.
    /// </summary>
    public class AnimatingGaugeBar : GaugeBar
    {
        private float _targetRate;
        private Tweener _tweener;
        /// <summary>
        /// This is the fill amount drained per second of tween time.
        /// </summary>
        private const float GAUGE_SPEED = 0.22f;

        public void Initialize()
        {
            _barImage.fillAmount = 0;
        }

        public override void SetRate(float rate)
        {
            var startRate = _barImage.fillAmount;

            // Rises and equal values apply at once, after any running drain is killed, so a late
            // tween cannot overwrite them.
            if (rate >= startRate)
            {
                _tweener?.Kill();
                base.SetRate(rate);
                return;
            }

            _tweener?.Kill();
            var target = _barImage;
            // For example, draining from 0.8 to 0.36 takes (0.8 - 0.36) / 0.22 = 2 seconds.
            var time = (startRate - rate) / GAUGE_SPEED;
            // A new decrease starts from the current fill amount, so interrupting a drain
            // continues from where the bar is.
            _tweener = DOTween.To(() => startRate, (x) => target.fillAmount = x, rate, time)
                .SetTarget(target).SetEase(Ease.Linear);
        }

        private void OnDestroy()
        {
            _tweener?.Kill();
        }
    }
}
