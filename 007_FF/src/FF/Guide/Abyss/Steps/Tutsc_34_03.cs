/*
 * Text-only abyss step, ready after Tutsc_34_02 while an AbyssMenu window is visible. It shows
 * TTEXT_34_03 and waits for a touch. With no pointer to remove, hiding it closes only the text
 * box.
 */
using UI;

namespace FF.Guide.Abyss.Steps
{
    public class Tutsc_34_03 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_34_03", 0.5f, true, false);
            StartWaitingTouch();
        }
        
        internal override bool IsStepReady()
        {
            if(!Contexts.World.IsTutoGuideStepDone("AbyssGuide", "Tutsc_34_02"))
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
