/*
 * Final clash step. After Tutsc_19_03 is recorded done, and with the ClashDungeonLobby still
 * visible, it shows one more text box and waits for a touch. Its completion is the condition
 * ClashGuide checks to count the guide finished.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Clash.Steps {
    public class Tutsc_19_04 : GuideStep {
        
        protected override void ShowGuide() {
            ShowGuideTextBox("TTEXT_19_04", 0.6f, false, true);
            StartWaitingTouch();
        }

        protected override void HideGuide() {
            HideGuideTextBox();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("ClashGuide", "Tutsc_19_03"))
            {
                return false;
            }
            
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ClashDungeonLobby>())
            {
                return false;
            }

            return true;
        }
    }
}
