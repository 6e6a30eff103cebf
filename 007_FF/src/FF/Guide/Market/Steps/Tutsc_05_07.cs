/*
 * Market step 05_07 runs after Tutsc_05_06 while VillageMarket shows an active LostCoinMarket
 * section. It shows TTEXT_05_07 and waits for a touch.
 */
using UI.Village.Market;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_07 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }

            if (!UIRoot.transform.Find("MenuWinBase/VillageMarket/LostCoinMarket").gameObject.activeSelf)
            {
                return false;
            }
            
            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_06"))
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_05_07", 0.38f, true, false);
            StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            HideGuideTextBox();
        }
    }
}
