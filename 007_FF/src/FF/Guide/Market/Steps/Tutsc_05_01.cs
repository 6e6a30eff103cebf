/*
 * First market step. It is ready while the village tab's Canvas is disabled and no base-covering
 * UI is open, and then points at the bottom-menu village toggle with a text box. The canvas is
 * found once and cached for later checks.
 */
using UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Market.Steps {
    public class Tutsc_05_01 : GuideStep {

        /// <summary>
        /// Null until the VillageTab transform is found; a failed lookup makes the step not ready
        /// and is retried on the next check.
        /// </summary>
        private Canvas _villageTabCanvas;
		
        internal override bool IsStepReady() {

            if (_villageTabCanvas == null) {
                var objTransform = UIRoot.transform.Find(GetVillageTabPath());
                if (objTransform == null) {
                    return false;
                }
                _villageTabCanvas = objTransform.GetComponent<Canvas>();
            }
            
            // Once the village tab's canvas is enabled this returns false, so the step stops being
            // ready.
            return !_villageTabCanvas.enabled && !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen();
        }

        protected string GetVillageTabPath() {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab";
        }

        protected override void ShowGuide() {
            var basePath = "MainBase/SafeAreaPanel2/BottomMenu_02";
            var highlightTransform = UIRoot.transform.Find(basePath + "/Village/Btn/TogglePanel/Toggle");
    
            ShowPointer(highlightTransform.gameObject, new Vector3(0f, 0f, 135f));
            ShowGuideTextBox("TTEXT_05_01");

        }

        protected override void HideGuide() {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
