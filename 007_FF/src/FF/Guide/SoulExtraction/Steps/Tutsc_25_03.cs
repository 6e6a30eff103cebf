/*
 * Third soul-extraction step. Once Tutsc_25_02 is recorded done, it shows TTEXT_25_03 and waits
 * for a touch, with no window check.
 */
using UnityEngine;

namespace FF.Guide.SoulExtraction.Steps
{
    public class Tutsc_25_03 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_25_03", 0.2f, true, false);
            StartWaitingTouch();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(SoulExtractionGuide), nameof(Tutsc_25_02)))
            {
                return false;
            }

            return true;
        }
    }
}
