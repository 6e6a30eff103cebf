/*
 * First soul-extraction step. When the village tab and its scroll child both have enabled canvases
 * and no base-covering UI is open, it points at the temple building in the village and shows
 * TTEXT_25_01. It checks no earlier step.
 */
using UnityEngine;

namespace FF.Guide.SoulExtraction.Steps
{
    public class Tutsc_25_01 : GuideStep
    {
        /// <summary>
        /// Cached after the first lookup. The scroll canvas is found relative to the tab canvas, so
        /// the tab must be found first.
        /// </summary>
        private Canvas _villageTabCanvas;
        private Canvas _villageTabScrollCanvas;

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            var target = UIRoot.transform.Find(GetBuildingPath());
            ShowPointer(target.gameObject, new Vector3(0, 0, -45));
            ShowGuideTextBox("TTEXT_25_01", loopCount: 0.5f);
        }


        protected string GetBuildingPath()
        {
            // Derived from GetVillageTabPath, so both strings follow the tab if it moves.
            return GetVillageTabPath() + "/VillageScrollVertical/Village/Viewport/Content/Temple/Building";
        }

        protected string GetVillageTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab";
        }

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
                    // Only the child name is needed, because the search runs beneath the tab's
                    // transform.
                    var tr = _villageTabCanvas.transform.Find("VillageScrollVertical");
                    if (tr == null)
                    {
                        return false;
                    }

                    _villageTabScrollCanvas = tr.GetComponent<Canvas>();
                }
            }

            // Both the scroll canvas and the tab canvas must be enabled.
            if (!_villageTabScrollCanvas.enabled)
            {
                return false;
            }

            if (!_villageTabCanvas.enabled)
            {
                return false;
            }

            // Beyond what Tutsc_16_01 checks, this step also waits until no base-covering UI is
            // open.
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            return true;
        }
    }
}
