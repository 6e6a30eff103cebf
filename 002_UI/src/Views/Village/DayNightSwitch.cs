/*
 * Drives the village day and night art from a scroll position: each frame the scroll center's x
 * between the DayCenter and NightCenter markers sets the normalized time of the village state on
 * both animators. The animators are stopped in Awake so only these Play calls move them.
 */
using UnityEngine;
using Views.Config;
using Views.Village;

namespace Views.Village
{
    public class DayNightSwitch : MonoBehaviour
    {
        private RectTransform _rtDayCenter;
        private RectTransform _rtNightCenter;
        public GameObject ScrollSnap;
        private RectTransform _rtScrollCenter;
        public GameObject BgAnimator;
        public GameObject VillageAnimator;
        
        private Animator _bgAnimator;
        private Animator _villlageAnimator;

        private void Awake()
        {
            _rtDayCenter = this.FindDeepChild("DayCenter").GetComponent<RectTransform>();
            _rtNightCenter = this.FindDeepChild("NightCenter").GetComponent<RectTransform>();
            _rtScrollCenter = ScrollSnap.GetComponent<RectTransform>();
            
            _bgAnimator = BgAnimator.GetComponent<Animator>();
            _villlageAnimator = VillageAnimator.GetComponent<Animator>();
            // change to manual mode
            _bgAnimator.speed = 0;
            _villlageAnimator.speed = 0;
        }

        private void Update()
        {
            var posDay = _rtDayCenter.transform.position;
            var posNight = _rtNightCenter.transform.position;
            var posScroll = _rtScrollCenter.transform.position;

            var totalLength = posNight.x - posDay.x;
            var scrollLength = posScroll.x - posDay.x;
            // Clamped to 0 through 0.99: with day at x 0, night at 10 and the scroll at 4, the
            // value is 0.4; a scroll past night gives 0.99.
            var valDayNight = System.Math.Max(0, System.Math.Min(0.99f, scrollLength / totalLength));
            _bgAnimator.Play("village", -1, valDayNight);
            _villlageAnimator.Play("village", -1, valDayNight);
        }
    }
}
