/*
 * After Tutsc_08_01 is recorded done and a UIInventroy window is visible, it shows a text box
 * keyed TTEXT_08_03 and waits for a touch. Hiding removes the text box.
 */
using UI;
using UI.Inventory;
using UnityEngine;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Inventory.Steps {
    public class Tutsc_08_02 : GuideStep {

        internal override bool IsStepReady() {
            if (!Contexts.World.IsTutoGuideStepDone("InventoryGuide", "Tutsc_08_01")) {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<UIInventroy>()) {
                return false;
            }

            return true;
        }
        
        protected override void ShowGuide() {
            ShowGuideTextBox("TTEXT_08_03", 0.38f, false, true);
            StartWaitingTouch();
        }

        protected override void HideGuide() {
            HideGuideTextBox();
        }
    }
}
