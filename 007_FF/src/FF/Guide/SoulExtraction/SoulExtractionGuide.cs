/*
 * Guide player for the four soul-extraction steps. It becomes ready once
 * "hall_legend_unit_disassem" is unlocked and finishes when Tutsc_25_04 is recorded done.
 */
using System;
using FF.Guide.SoulExtraction.Steps;

namespace FF.Guide.SoulExtraction
{
    public class SoulExtractionGuide : GuidePlayer
    {
        /// <summary>
        /// Each step after the first requires the one before it to be recorded done, so this order
        /// must match those checks.
        /// </summary>
        static readonly Type[] StepTypes =
        {
            typeof(Tutsc_25_01),
            typeof(Tutsc_25_02),
            typeof(Tutsc_25_03),
            typeof(Tutsc_25_04),
        };

        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            if (!Contexts.World.IsUnlocked("hall_legend_unit_disassem"))
            {
                return false;
            }

            return true;
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(SoulExtractionGuide), nameof(Tutsc_25_04));
        }
    }
}
