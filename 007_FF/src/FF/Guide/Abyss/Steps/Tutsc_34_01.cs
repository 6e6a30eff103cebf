/*
 * First abyss guide step: it points at the expedition button in the bottom bar when no
 * base-covering UI is open and the world map tab is not showing.
 */
using UnityEngine;

namespace FF.Guide.Abyss.Steps
{
    public class Tutsc_34_01 : GuideStep
    {
        Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            // The world map canvas is looked up once and cached. If the tab is not in the
            // hierarchy yet, the step is simply not ready, and the lookup runs again on the next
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

            // The step is ready only while the map tab is hidden. Once the map is shown, this step
            // stops being ready and Tutsc_34_02, which needs the canvas enabled, can take over.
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

            ShowGuideTextBox("TTEXT_34_01", 0.38f, false, false);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
