/*
 * Market step 05_08 runs after Tutsc_05_07 with the lost-coin section still active. It highlights
 * that section's reroll button, shows TTEXT_05_08 and waits for a touch.
 */
using UI.Village.Market;
using UnityEngine;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_08 : GuideStep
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
            
            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_07"))
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            Transform rerollButton = UIRoot.transform.Find("MenuWinBase/VillageMarket/LostCoinMarket/List/Main/RefreshCoolTime/RerollButton");

            ShowHighlight(rerollButton.gameObject);
            
            ShowGuideTextBox("TTEXT_05_08", 0.6f, false, true);
            StartWaitingTouch();
        }

        /// <summary>
        /// Both the highlight and the text box set up in ShowGuide are removed here.
        /// </summary>
        protected override void HideGuide()
        {
            HideHighlight();
            HideGuideTextBox();
        }
    }
}
