/*
 * Second hashtag step. Once Tutsc_41_01 is recorded done, it highlights the subspecialty icon slot
 * inside the skill frame, shows a text box and waits for a touch. Hiding removes both.
 */
using UI;
using UI.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Hashtag.Steps {
    public class Tutsc_41_02 : GuideStep {

        protected override void HideGuide() {
            HideHighlight();
            HideGuideTextBox();
        }
        
        protected override void ShowGuide() {
            string basePath = "MenuWinBase/UnitDetailInfo";
            
            // The path runs through Bottom/Hero/Basic, the tab that Tutsc_41_01 selects before
            // this step.
            var highlightTransform = UIRoot.transform.Find(
                basePath + "/Bottom/Hero/Basic/Skill/SkillFrame/BaseButton/Content/Specialty/SubspecialtyIconPanel/SubspecialtyIconSlot");
            ShowHighlight(highlightTransform.gameObject);

            ShowGuideTextBox("TTEXT_41_02", 0.4f, true);
            
            StartWaitingTouch();
        }

        internal override bool IsStepReady() {

            if (!Contexts.World.IsTutoGuideStepDone("HashtagGuide", "Tutsc_41_01")) {
                return false;
            }
            
            return true;
        }
    }
}
