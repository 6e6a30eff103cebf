/*
 * First assault step: it points at the expedition button in the bottom bar while no base-covering
 * UI is open and the world map tab is hidden.
 */
using UnityEngine;

namespace FF.Guide.Assault.Steps
{
    public class Tutsc_17_01 : GuideStep
    {
        Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            // The world map canvas is cached after the first successful lookup. A missing tab
            // makes the step not ready rather than failing, and the lookup is retried on the next
            // check.
            if (_worldMapTabCanvas == null)
            {
                Transform GetWorldMap = UIRoot.transform.Find(GetWorldMapTabPath());
                if (GetWorldMap == null)
                {
                    return false;
                }

                _worldMapTabCanvas = GetWorldMap.GetComponent<Canvas>();
            }

            // The step stops being ready as soon as the map is shown, which is the condition
            // Tutsc_17_02 waits for.
            if (_worldMapTabCanvas.enabled)
            {
                return false;
            }

            return true;
        }

        protected string GetWorldMapTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap";
        }

        protected override void ShowGuide()
        {
            string bottomBarPath = "MainBase/SafeAreaPanel2/BottomMenu_02";
            Transform expeditionButton = UIRoot.transform.Find(bottomBarPath + "/Expedition/Btn/TogglePanel/Toggle");
            ShowPointer(expeditionButton.gameObject, new Vector3(0f, 0f, 135f));

            ShowGuideTextBox("TTEXT_17_01", 0.35f, false, false);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
