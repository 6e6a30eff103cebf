/*
 * Guide step that is ready while the option menu window is visible; it points at that menu's
 * account icon slot with the pointer rotated 45 degrees.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.UserInfo
{
    public class Tutsc_03_02 : GuideStep
    {
        internal override bool IsStepReady()
        {
            return ViewCtx.GetBattleUI().IsWindowOfTypeVisible<OptionMenu>();
        }

        protected override void ShowGuide()
        {
            var parent    = UIRoot.GetComponentInChildren<OptionMenu>().AccountIconSlot;
            ShowPointer(parent, new Vector3(0, 0, 45));
        }

        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
