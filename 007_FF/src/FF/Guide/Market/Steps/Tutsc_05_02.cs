/*
 * Market step 05_02 runs after MarketGuide's Tutsc_05_01 while the village tab is showing and the
 * market building is not open. It points at the market building in the village scroll view with a
 * text box.
 */
using UnityEngine;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_02 : GuideStep
    {
        Canvas _villageTabCanvas;

        internal override bool IsStepReady()
        {
            // The canvas is cached before the done check, so the lookup happens even while the
            // step is still waiting on step 01.
            if (_villageTabCanvas == null)
            {
                Transform GetVillage = UIRoot.transform.Find(GetVillageTabPath());
                if (GetVillage == null)
                {
                    return false;
                }

                _villageTabCanvas = GetVillage.GetComponent<Canvas>();
            }
            
            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_01"))
            {
                return false;
            }

            // The step is ready only while the market building is not open. Once it opens, this
            // step drops out and Tutsc_05_03, which needs it open, applies.
            if (!_villageTabCanvas.enabled || Contexts.World.IsVillageBuildingOpen("market"))
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            Transform target = UIRoot.transform.Find(GetBuildingPath());
            ShowPointer(target.gameObject, new Vector3(0f, 0f, -45f), new Vector3(0f, 80f, 0f));
            ShowGuideTextBox("TTEXT_05_02", 0.5f, false, false);
        }

        protected string GetVillageTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab";
        }

        protected string GetBuildingPath()
        {
            // For example, this yields
            // "MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab/VillageScrollVertical/Village/Viewport/Content/Market/Building".
            return GetVillageTabPath() + "/VillageScrollVertical/Village/Viewport/Content/Market/Building";
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
