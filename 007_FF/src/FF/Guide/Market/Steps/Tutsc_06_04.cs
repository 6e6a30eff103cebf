/*
 * Last chat step. Once "ChattingGuide" records Tutsc_06_03 done, no base-covering UI is open and
 * the console is active, it highlights the console's Close button, shows a text box and waits for
 * a touch. Hiding removes the highlight and the text box.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Market.Steps {
    public class Tutsc_06_04 : GuideStep {

        protected GameObject chattingConsole;
        
        internal override bool IsStepReady() {
            if (!Contexts.World.IsTutoGuideStepDone("ChattingGuide", "Tutsc_06_03")) {
                return false;
            }

            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen()) {
                return false;
            }

            // ShowGuide searches under this cached console, so IsStepReady must reach this
            // assignment before ShowGuide runs.
            if (chattingConsole == null) {
                chattingConsole = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/ChattingConsolePanel/ChattingConsole").gameObject;
            }
            if (!chattingConsole.activeSelf) {
                return false;
            }
            
            return true;
        }
        
        protected override void ShowGuide() {
            var highlightTransform = chattingConsole.transform.Find("MainPanel/GameObject/ChetOpen/TalkBtn/Close");
            ShowHighlight(highlightTransform.gameObject);
            
            ShowGuideTextBox("TTEXT_06_04", 0.3f, false, true);
            
            StartWaitingTouch();
        }

        protected override void HideGuide() {
            HideHighlight();
            HideGuideTextBox();
        }
        
    }
}
