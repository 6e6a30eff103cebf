/*
 * Second clash step. It is ready only once Tutsc_19_01 is recorded done and a ClashDungeonPopup
 * window is visible, and then points at the popup's Btn_Combination button. Hiding removes only
 * that pointer.
 */
using UI;
using UI.WorldMap;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Clash.Steps {
    public class Tutsc_19_02 : GuideStep {
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("ClashGuide", "Tutsc_19_01"))
            {
                return false;
            }
            
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ClashDungeonPopup>())
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            // The button is reached by a fixed path under MenuWinBase, so this lookup depends on
            // that hierarchy staying as named.
            var btn = ((UIRoot.transform.Find("MenuWinBase/ClashDungeonPopup/Main/Btn_Combination")).transform);
            ShowPointer(btn.gameObject, new Vector3(0f, 0f, 45f));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
