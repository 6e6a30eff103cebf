/*
 * Defines a two-step dungeon market guide. It is ready once "market_dungeon" is unlocked. It
 * counts as finished once its second step is recorded as done.
 */
using System;
using FF.Guide;
using FF.Tutorial.Guide.DungeonMarket.Steps;

namespace FF.Tutorial.Guide.DungeonMarket
{
    public class DungeonMarketGuide : GuidePlayer
    {
        /// <summary>
        /// The second step refuses to become ready until the first step is recorded as done.
        /// </summary>
        static readonly Type[] StepTypes = new Type[]
        {
            // 던전 상인 시작
            typeof(Tutsc_18_01),
            typeof(Tutsc_18_02),
        };
        
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            return Contexts.World.IsUnlocked("market_dungeon");
        }

        protected override bool IsPlayerFinished()
        {
            // Only the last step is checked, and it is keyed by this guide's class name and that
            // step's class name.
            return Contexts.World.IsTutoGuideStepDone(nameof(DungeonMarketGuide), nameof(Tutsc_18_02));
        }
    }
}
