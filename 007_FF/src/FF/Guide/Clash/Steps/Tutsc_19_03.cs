/*
 * Third clash step. Once Tutsc_19_02 is recorded done and a ClashDungeonLobby window is visible,
 * it shows a text box, waits for a touch, and highlights the lobby crew's BuffNuff element.
 * HideGuide removes both the text box and the highlight.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Clash.Steps {
    public class Tutsc_19_03 : GuideStep {
        
        protected override void ShowGuide() {
            ShowGuideTextBox("TTEXT_19_03", 0.6f, true);
            StartWaitingTouch();

            var highlight = ((UIRoot.transform.Find("MenuWinBase/ClashDungeonLobby/Main/StageInfo/Crew/BuffNuff")).transform);
            ShowHighlight(highlight.gameObject);
        }

        protected override void HideGuide() {
            HideGuideTextBox();
            HideHighlight();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("ClashGuide", "Tutsc_19_02"))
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
