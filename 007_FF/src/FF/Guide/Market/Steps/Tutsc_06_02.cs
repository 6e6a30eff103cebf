/*
 * Chat step that shows a text box and waits for a touch. It is ready once "ChattingGuide" records
 * Tutsc_06_01 done, no base-covering UI is open, and the ChattingConsole object is active.
 */
using UI;
using UnityEngine;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Market.Steps {
    public class Tutsc_06_02 : GuideStep {

        protected GameObject chattingConsole;
        
        internal override bool IsStepReady() {
            if (!Contexts.World.IsTutoGuideStepDone("ChattingGuide", "Tutsc_06_01")) {
                return false;
            }

            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen()) {
                return false;
            }

            // The console is cached on first use, and because the covering-UI check returns first,
            // this lookup runs only after that check passes.
            if (chattingConsole == null) {
                chattingConsole = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/ChattingConsolePanel/ChattingConsole").gameObject;
            }
            if (!chattingConsole.activeSelf) {
                return false;
            }
            
            return true;
        }
        
        protected override void ShowGuide() {
            ShowGuideTextBox("TTEXT_06_02", 0.3f, true);
            StartWaitingTouch();
        }

        protected override void HideGuide() {
            HideGuideTextBox();
        }
    }
}
