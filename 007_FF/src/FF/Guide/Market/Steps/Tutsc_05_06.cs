/*
 * Market step 05_06 runs after Tutsc_05_05 while VillageMarket is visible and the LostCoinMarket
 * section is not active. It points at the LostCoin tab button.
 */
using UI.Village.Market;
using UnityEngine;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_06 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }
            
            // The step is ready only while the lost-coin section is inactive. Once the tab is
            // opened, steps 05_07 and 05_08, which need it active, take over.
            if (UIRoot.transform.Find("MenuWinBase/VillageMarket/LostCoinMarket").gameObject.activeSelf)
            {
                return false;
            }
            
            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_05"))
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            Transform lostCoinTab = UIRoot.transform.Find("MenuWinBase/VillageMarket/TabMenu/TabBtn/LostCoin");
            
            ShowPointer(lostCoinTab.gameObject, new Vector3(0f, 0f, 45f));
        }

        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
