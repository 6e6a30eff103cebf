/*
 * Ready whenever no base-covering UI is open. It points at the Inventory slot of the main lobby's
 * side menu and shows a text box; hiding removes both. Readiness does not look at whether the
 * inventory window is already open.
 */
using UI;
using UI.Inventory;
using UnityEngine;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Inventory.Steps {
    public class Tutsc_08_01 : GuideStep {

        internal override bool IsStepReady() {
            return !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen();
        }
        
        protected override void ShowGuide() {
            var targetTransform = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/Main/SideMenu/NormalPanel/SideMenu/Slot/Inventory");
            ShowPointer(targetTransform.gameObject, new Vector3(0f, 0f, 45f));
            
            ShowGuideTextBox("TTEXT_08_01", 0.35f);
        }

        protected override void HideGuide() {
            HidePointer();
            HideGuideTextBox();
        }
        
    }
}
