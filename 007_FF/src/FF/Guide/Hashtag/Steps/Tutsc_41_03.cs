/*
 * Third hashtag step. After Tutsc_41_02 is recorded done, it highlights the hashtag row's
 * HorizontalGroup at the top of the unit detail, shows a text box and waits for a touch. Hiding
 * removes the highlight and the text box.
 */
using UI;
using UI.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Hashtag.Steps {
    public class Tutsc_41_03 : GuideStep {

        protected override void HideGuide() {
            HideHighlight();
            HideGuideTextBox();
        }
        
        protected override void ShowGuide() {
            string basePath = "MenuWinBase/UnitDetailInfo";
            
            var highlightTransform = UIRoot.transform.Find(
                basePath + "/Top/HashTagViewPort/HashTag/HorizontalGroup");
            ShowHighlight(highlightTransform.gameObject);
            
            ShowGuideTextBox("TTEXT_41_03", 0.7f, true);
            
            StartWaitingTouch();
        }

        internal override bool IsStepReady() {

            if (!Contexts.World.IsTutoGuideStepDone("HashtagGuide", "Tutsc_41_02")) {
                return false;
            }
            
            return true;
        }
    }
}
