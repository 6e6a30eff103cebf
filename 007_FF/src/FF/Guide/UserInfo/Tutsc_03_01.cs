/*
 * Guide step that is ready whenever no covering UI is open; it points at the account icon on the
 * value board with the pointer rotated 45 degrees.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.UserInfo
{
    public class Tutsc_03_01 : GuideStep
    {
        internal override bool IsStepReady()
        {
            return !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen();
        }

        protected override void ShowGuide()
        {
            var tr = UIRoot.transform.Find("GameObject/ValuBoard/Board/Account/Account/Icon");
            ShowPointer(tr.gameObject, new Vector3(0, 0, 45));
        }

        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
