/*
 * Third nightmare step. After Tutsc_23_02 is recorded done and while a NightmareDungeonPopup
 * window is visible, it shows TTEXT_23_03 with no pointer and waits for a touch. Hiding removes
 * only the text box.
 */
using UI;
using UnityEngine;

namespace FF.Guide.Nightmare.Steps
{
    public class Tutsc_23_03 : GuideStep
    {
        
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            // Arguments are positional here; Tutsc_23_05 passes them by name.
            ShowGuideTextBox("TTEXT_23_03", 0.5f, true, false);
            StartWaitingTouch();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(NightmareGuide), nameof(Tutsc_23_02)))
            {
                return false;
            }
            
            // 악몽던전 팝업이 떠 있으면
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<NightmareDungeonPopup>())
            {
                return false;
            }
            
            return true;
        }
    }
}
