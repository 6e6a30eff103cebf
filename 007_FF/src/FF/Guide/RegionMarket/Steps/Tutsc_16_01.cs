/*
 * First region-market step. Once the village tab and its VillageScrollVertical child both have
 * enabled canvases, it points at the market building inside the village scroll content and shows
 * TTEXT_16_01. Unlike the later step, it checks no prior step.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.RegionMarket.Steps
{
    public class Tutsc_16_01 : GuideStep
    {
        /// <summary>
        /// The tab canvas is cached once found. The scroll canvas is then found relative to it and
        /// cached too, so each is looked up only once.
        /// </summary>
        private Canvas _villageTabCanvas;
        private Canvas _villageTabScrollCanvas;
        
        internal override bool IsStepReady()
        {
            if (_villageTabCanvas == null)
            {
                var tr = UIRoot.transform.Find(GetVillageTabPath());
                if (tr == null)
                {
                    return false;
                }

                _villageTabCanvas = tr.GetComponent<Canvas>();
            }

            if (_villageTabCanvas != null)
            {
                if (_villageTabScrollCanvas == null)
                {
                    // The search is made beneath the tab's own transform, so only the child name
                    // is needed, not the full path.
                    var tr = _villageTabCanvas.transform.Find("VillageScrollVertical");
                    if (tr == null)
                    {
                        return false;
                    }
                    _villageTabScrollCanvas = tr.GetComponent<Canvas>();
                }
            }

            // Both canvases must be enabled. Either one being disabled keeps the step waiting
            // while the village tab is not on screen.
            if (!_villageTabScrollCanvas.enabled)
            {
                return false;
            }

            if (!_villageTabCanvas.enabled)
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            // The building path must resolve when this runs, because the result is not
            // null-checked.
            var target = UIRoot.transform.Find(GetBuildingPath());
            ShowPointer(target.gameObject, new Vector3(0, 0, -45));
            ShowGuideTextBox("TTEXT_16_01", loopCount: 0.6f);
        }

        protected string GetVillageTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab";
        }

        protected string GetBuildingPath()
        {
            // Built from GetVillageTabPath, so moving the tab in the hierarchy needs only that one
            // string changed.
            return GetVillageTabPath() + "/VillageScrollVertical/Village/Viewport/Content/Market/Building";
        }
        
        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
