/*
 * Guide player for the two region-market steps. It becomes ready once "market_region" is unlocked
 * and finishes when Tutsc_16_02 is recorded done.
 */
using System;
using FF.Guide.RegionMarket.Steps;

namespace FF.Guide.RegionMarket
{
    public class RegionMarketGuide : GuidePlayer
    {
        /// <summary>
        /// Tutsc_16_02 requires Tutsc_16_01 to be recorded done, so the first step must stay ahead
        /// of it here.
        /// </summary>
        static readonly Type[] StepTypes = {
            typeof(Tutsc_16_01),
            typeof(Tutsc_16_02),
        };
        
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }
        
        protected override bool IsPlayerReady()
        {
            if (!Contexts.World.IsUnlocked("market_region"))
            {
                return false;
            }

            return true;
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(RegionMarketGuide), nameof(Tutsc_16_02));
        }
    }
}
