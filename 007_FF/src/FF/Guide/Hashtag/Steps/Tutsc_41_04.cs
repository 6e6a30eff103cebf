/*
 * Last hashtag step. After Tutsc_41_03 is done, it highlights the same HorizontalGroup and shows
 * its text box with a different flag pair than the earlier steps, then waits for a touch.
 * HashtagGuide treats this step's completion as the guide's finish.
 */
using UI;
using UI.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Hashtag.Steps {
    public class Tutsc_41_04 : GuideStep {

        protected override void HideGuide() {
            HideHighlight();
            HideGuideTextBox();
        }

        protected override void ShowGuide() {
            string basePath = "MenuWinBase/UnitDetailInfo";
            
            var highlightTransform = UIRoot.transform.Find(
                basePath + "/Top/HashTagViewPort/HashTag/HorizontalGroup");
            ShowHighlight(highlightTransform.gameObject);
            
            ShowGuideTextBox("TTEXT_41_04", 0.7f, false, true);
            StartWaitingTouch();
        }

        internal override bool IsStepReady() {

            if (!Contexts.World.IsTutoGuideStepDone("HashtagGuide", "Tutsc_41_03")) {
                return false;
            }
            
            return true;
        }
    }
}
