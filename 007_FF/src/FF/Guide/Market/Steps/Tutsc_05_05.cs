/*
 * Market step 05_05 runs while VillageMarket is visible with its GeneralMarket section active,
 * after Tutsc_05_04. It highlights the general market's reroll button, shows a text box and waits
 * for a touch.
 */
using UI.Village.Market;
using UnityEngine;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_05 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }
            
            // The Find result is used directly, so this path must exist whenever VillageMarket is
            // visible.
            if (!UIRoot.transform.Find("MenuWinBase/VillageMarket/GeneralMarket").gameObject.activeSelf)
            {
                return false;
            }

            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_04"))
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            Transform rerollButton = UIRoot.transform.Find("MenuWinBase/VillageMarket/GeneralMarket/List/RefreshCoolTime/RerollButton");
            
            ShowHighlight(rerollButton.gameObject);
            
            ShowGuideTextBox("TTEXT_05_05", 0.6f, true, false);
            StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            HideHighlight();
            HideGuideTextBox();
        }
    }
}
