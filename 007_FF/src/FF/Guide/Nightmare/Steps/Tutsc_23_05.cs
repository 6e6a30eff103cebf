/*
 * Last nightmare step. After Tutsc_23_04 is recorded done and while NightmareDungeonLobby is
 * visible, it shows TTEXT_23_05 and waits for a touch. Its completion is what NightmareGuide
 * checks to finish the guide.
 */
using UI;
using UnityEngine;

namespace FF.Guide.Nightmare.Steps
{
    public class Tutsc_23_05 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_23_05", waitTouchEnd: true, loopCount: 0.25f);
            StartWaitingTouch();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(NightmareGuide), nameof(Tutsc_23_04)))
            {
                return false;
            }
            
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<NightmareDungeonLobby>())
            {
                return false;
            }
            
            return true;
        }
    }
}
