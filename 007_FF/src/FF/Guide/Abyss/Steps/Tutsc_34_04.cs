/*
 * Last abyss step, ready after Tutsc_34_03 while AbyssMenu is visible. It shows TTEXT_34_04, with
 * its two flags swapped relative to step 03, and waits for a touch. Its done record also ends
 * AbyssGuide.
 */
using UI;

namespace FF.Guide.Abyss.Steps
{
    public class Tutsc_34_04 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_34_04", 0.5f, false, true);
            StartWaitingTouch();
        }
        
        internal override bool IsStepReady()
        {
            if(!Contexts.World.IsTutoGuideStepDone("AbyssGuide", "Tutsc_34_03"))
            {
                return false;
            }

            if(!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<AbyssMenu>())
            {
                return false;
            }

            return true;
        }
    }
}
