/*
 * Market step 05_04 runs after Tutsc_05_03 while the VillageMarket window is visible. It shows
 * TTEXT_05_04 and waits for a touch.
 */
using UI.Village.Market;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_04 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_03"))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_05_04", 0.3f, true, false);
            StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            HideGuideTextBox();
        }
    }
}
