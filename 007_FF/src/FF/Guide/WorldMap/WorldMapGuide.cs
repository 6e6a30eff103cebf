/*
 * Defines the world-map guide as six steps, Tutsc_09_01 through Tutsc_09_06, in the order they
 * must complete. The guide becomes active once bottom_dungeon is unlocked and counts as finished
 * when the last step is recorded done.
 */
using System;
using FF.Guide.WorldMap.Steps;

namespace FF.Guide.WorldMap
{
    public class WorldMapGuide : GuidePlayer
    {
        private static readonly Type[] StepTypes =
        {
            typeof( Tutsc_09_01 ),
            typeof( Tutsc_09_02 ),
            typeof( Tutsc_09_03 ),
            typeof( Tutsc_09_04 ),
            typeof( Tutsc_09_05 ),
            typeof( Tutsc_09_06 ),
        };

        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            return Contexts.World.IsUnlocked( "bottom_dungeon" );
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone( "WorldMapGuide", "Tutsc_09_06" );
        }
    }
}
