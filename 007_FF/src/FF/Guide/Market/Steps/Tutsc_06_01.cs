/*
 * Chat step that points at the main lobby's OpenChattingConsoleButton with a text box. It is ready
 * while the ChattingConsole object is inactive and no base-covering UI is open, and hiding removes
 * the pointer and the text box.
 */
using UI;
using UnityEngine;

namespace FF.Guide.Market.Steps {
    public class Tutsc_06_01 : GuideStep {

        protected GameObject chattingConsole;
        
        internal override bool IsStepReady() {
            // The console object is found once and cached. Because .gameObject is read straight
            // off Find, the path must exist when this first runs.
            if (chattingConsole == null) {
                chattingConsole = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/ChattingConsolePanel/ChattingConsole").gameObject;
            }
            if (chattingConsole.activeSelf) {
                return false;
            }
            return !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen();
        }
        
        protected override void ShowGuide() {
            var targetTransform = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/MainLobby/OpenChattingConsoleButton");
            ShowPointer(targetTransform.gameObject, new Vector3(0f, 0f, 45f));
            
            ShowGuideTextBox("TTEXT_06_01", 0.5f);
        }

        protected override void HideGuide() {
            HidePointer();
            HideGuideTextBox();
        }
        
    }
}
