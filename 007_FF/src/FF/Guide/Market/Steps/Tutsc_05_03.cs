/*
 * Market step 05_03 runs after Tutsc_05_02 once the market building is open, while both the
 * village tab and its scroll view canvases are enabled. It points at the same building as step
 * 05_02, with the text TTEXT_05_03.
 */
using UnityEngine;

namespace FF.Guide.Market.Steps
{
    public class Tutsc_05_03 : GuideStep
    {
        Canvas _villageTabCanvas;
        /// <summary>
        /// This is the Canvas on the village tab's "VillageScrollVertical" child. It is cached
        /// separately from the tab canvas because either one can be disabled on its own.
        /// </summary>
        private Canvas _villageTabScrollCanvas;

        internal override bool IsStepReady()
        {
            if (_villageTabCanvas == null)
            {
                Transform GetVillage = UIRoot.transform.Find(GetVillageTabPath());
                if (GetVillage == null)
                {
                    return false;
                }

                _villageTabCanvas = GetVillage.GetComponent<Canvas>();
            }

            // The scroll canvas is searched under the cached tab's own transform, not from UIRoot.
            // If the child is missing, the step is not ready and the search runs again on the next
            // check.
            if (_villageTabCanvas != null && _villageTabScrollCanvas == null)
            {
                Transform villageTabScrollTransform = _villageTabCanvas.transform.Find("VillageScrollVertical");
                if (villageTabScrollTransform == null)
                {
                    return false;
                }
                
                _villageTabScrollCanvas = villageTabScrollTransform.GetComponent<Canvas>();
            }
            
            if (!Contexts.World.IsTutoGuideStepDone("MarketGuide", "Tutsc_05_02"))
            {
                return false;
            }

            // All three conditions must hold. The market-open test is the reverse of step 05_02's,
            // so only one of the two steps can be ready at a time.
            if (!_villageTabScrollCanvas.enabled || !_villageTabCanvas.enabled || !Contexts.World.IsVillageBuildingOpen("market"))
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            Transform target = UIRoot.transform.Find(GetBuildingPath());
            ShowPointer(target.gameObject, new Vector3(0f, 0f, -45f), new Vector3(0f, 80f, 0f));
            ShowGuideTextBox("TTEXT_05_03", 0.5f, false, false);
        }

        protected string GetVillageTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab";
        }

        protected string GetBuildingPath()
        {
            return GetVillageTabPath() + "/VillageScrollVertical/Village/Viewport/Content/Market/Building";
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
