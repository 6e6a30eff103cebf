/*
 * First nightmare step. While no base-covering UI is open and the world map tab's Canvas exists
 * but is disabled, it points at the expedition toggle in the bottom menu and shows text
 * TTEXT_23_01. Hiding removes both.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Nightmare.Steps
{
    public class Tutsc_23_01 : GuideStep
    {
        /// <summary>
        /// Cached after the first successful lookup so later readiness polls skip the transform
        /// search. It stays null, and the step stays not ready, until the tab object exists.
        /// </summary>
        private Canvas _worldMapTabCanvas;
        
        internal override bool IsStepReady()
        {
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            if (_worldMapTabCanvas == null)
            {
                var tr = UIRoot.transform.Find(GetWorldMapTabPath());
                if (tr == null)
                {
                    return false;
                }
                
                _worldMapTabCanvas = tr.GetComponent<Canvas>();
            }
            // 월드맵 탭에 진입중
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
            string informationPath = "MainBase/SafeAreaPanel2/BottomMenu_02";
            // This target is used without a null check, so the toggle must exist at this path
            // whenever the step is shown.
            var target = UIRoot.transform.Find(informationPath + "/Expedition/Btn/TogglePanel/Toggle");
            ShowPointer(target.gameObject, new Vector3(0, 0, 135));
            ShowGuideTextBox("TTEXT_23_01", loopCount: 0.35f);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
