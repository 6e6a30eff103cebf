/*
 * Chat step with the same readiness checks as Tutsc_06_02, but gated on Tutsc_06_02 being recorded
 * done under "ChattingGuide". It highlights the console's Talk toggle panel, shows a text box and
 * waits for a touch.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Market.Steps {
    public class Tutsc_06_03 : GuideStep {

        protected GameObject chattingConsole;
        
        internal override bool IsStepReady() {
            if (!Contexts.World.IsTutoGuideStepDone("ChattingGuide", "Tutsc_06_02")) {
                return false;
            }

            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen()) {
                return false;
            }

            // ShowGuide reads this cached field, so IsStepReady must have run far enough to fill
            // it before the guide is shown.
            if (chattingConsole == null) {
                chattingConsole = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/ChattingConsolePanel/ChattingConsole").gameObject;
            }
            if (!chattingConsole.activeSelf) {
                return false;
            }
            
            return true;
        }
        
        protected override void ShowGuide() {
            var highlightTransform = chattingConsole.transform.Find("MainPanel/GameObject/ChetOpen/TalkBtn/Talk/TogglePanel");
            ShowHighlight(highlightTransform.gameObject);

            ShowGuideTextBox("TTEXT_06_03", 0.5f, true);
            
            StartWaitingTouch();
        }

        protected override void HideGuide() {
            HideHighlight();
            HideGuideTextBox();
        }
    }
}
