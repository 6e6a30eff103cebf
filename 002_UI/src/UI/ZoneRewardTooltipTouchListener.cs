using FF;
using UI;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// UI 화면에서 Zone dp 보상이 있는 객체를 터치했을 때 UI를 열도록 하는 리스너 클래스
    /// </summary>
    public class ZoneRewardTooltipTouchListener : TooltipTouchListener
    {
        /// <summary>
        /// Set in the inspector; picks which zone's reward the tooltip shows.
        /// </summary>
        [SerializeField]
        private EZoneFlagOrder m_eZoneOrder;


        protected override void OpenTooltip(Vector3 vecInputPosition)
        {
            FF.UIOpener.OpenZoneRewardTooltip(vecInputPosition, m_eZoneOrder);
        }
        
        protected override void OnDestroy()
        {
	        // Adds nothing to the base cleanup.
	        base.OnDestroy();
        }
    }
}
