/*
 * Last upper-passive-skill step. Once Tutsc_42_02 is recorded done, it shows TTEXT_42_03 and waits
 * for a touch; its completion finishes UpperPassiveSkillGuide.
 */
using UnityEngine;

namespace FF.Guide.UpperPassiveSkill.Steps
{
    public class Tutsc_42_03 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_42_03", waitTouchEnd: true, loopCount: 0.4f);
            StartWaitingTouch();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(UpperPassiveSkillGuide), nameof(Tutsc_42_02)))
            {
                return false;
            }
            return true;
        }
    }
}
