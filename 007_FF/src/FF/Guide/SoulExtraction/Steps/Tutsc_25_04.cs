/*
 * Last soul-extraction step. Once Tutsc_25_03 is recorded done, it shows TTEXT_25_04 and waits for
 * a touch. Its completion finishes SoulExtractionGuide.
 */
using UnityEngine;

namespace FF.Guide.SoulExtraction.Steps
{
    public class Tutsc_25_04 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            // The two flags are passed in the reverse order of Tutsc_25_03's call.
            ShowGuideTextBox("TTEXT_25_04", 0.2f, false, true);
            StartWaitingTouch();
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(SoulExtractionGuide), nameof(Tutsc_25_03)))
            {
                return false;
            }

            return true;
        }
    }
}
