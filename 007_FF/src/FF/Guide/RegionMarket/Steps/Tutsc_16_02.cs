/*
 * Second region-market step. After Tutsc_16_01 is recorded done, while VillageMarket is visible
 * and its GeneralMarket child is active itself, it shows TTEXT_16_02 and waits for a touch.
 */
using UI;
using UI.Village.Market;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.RegionMarket.Steps
{
    public class Tutsc_16_02 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(RegionMarketGuide), nameof(Tutsc_16_01)))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }

            // activeSelf reads only this object's own flag, not its parents'. Find must succeed
            // whenever VillageMarket is visible, because the result is not null-checked.
            if (!UIRoot.transform.Find("MenuWinBase/VillageMarket/GeneralMarket").gameObject.activeSelf)
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_16_02", 0.45f, true, false);
            StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            HideGuideTextBox();
        }
    }
}
