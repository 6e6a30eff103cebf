/*
 * Market tutorial listing eight step types, Tutsc_05_01 through Tutsc_05_08. It is ready once
 * "market_open" is unlocked and finished when Tutsc_05_08 is recorded done under "MarketGuide".
 */
using System;
using FF.Guide.Market.Steps;
using GameEnums;
using UnityEngine;

namespace FF.Guide.Market {
    public class MarketGuide : GuidePlayer {
        
        static readonly Type[] StepTypes =  {
            typeof(Tutsc_05_01),
            typeof(Tutsc_05_02),
            typeof(Tutsc_05_03),
            typeof(Tutsc_05_04),
            typeof(Tutsc_05_05),
            typeof(Tutsc_05_06),
            typeof(Tutsc_05_07),
            typeof(Tutsc_05_08),
        };

        internal override Type[] GetStepTypes() {
            return StepTypes;
        }

        protected override bool IsPlayerReady() => Contexts.World.IsUnlocked("market_open");

        /// <summary>
        /// nameof ties the checked step name to the class name, so renaming the class keeps this
        /// check in step.
        /// </summary>
        protected override bool IsPlayerFinished() => Contexts.World.IsTutoGuideStepDone("MarketGuide", nameof(Tutsc_05_08));
    }
}
