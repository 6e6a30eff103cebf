/*
 * First hashtag step, and IsStepReady returns true unconditionally. It switches the unit detail to
 * its Basic tab, highlights the faction icon in the name field, shows a text box and waits for a
 * touch. Hiding undoes the highlight and the text box.
 */
using UI;
using UI.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Hashtag.Steps {
    public class Tutsc_41_01 : GuideStep {

        protected override void HideGuide() {
            HideHighlight();
            HideGuideTextBox();
        }

        protected override void ShowGuide() {
            string basePath = "MenuWinBase/UnitDetailInfo";
                
            var unitDetail = UIRoot.transform.Find(basePath).GetComponent<UnitDetailInfo>();
            // All three tab settings are applied so that the Basic panel, which Tutsc_41_02
            // highlights into, is showing.
            unitDetail.ActiveTabType = UnitDetailInfo.TabType.Basic;
            unitDetail.SetActiveTab(UnitDetailInfo.TabType.Basic);
            unitDetail.SetSelectedTabButton(UnitDetailInfo.TabType.Basic);
            
            var highlightTransform = UIRoot.transform.Find(basePath + "/Top/NameFieldZ/FactionIcon");
            ShowHighlight(highlightTransform.gameObject);

            ShowGuideTextBox("TTEXT_41_01", 0.75f, true);
            
            StartWaitingTouch();
        }

        internal override bool IsStepReady() {
            return true;
        }
    }
}
