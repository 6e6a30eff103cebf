/*
 * Declares the four step types of the abyss guide. The guide is ready once "dungeon_abyss" is
 * unlocked, and finished once the world records its last step, Tutsc_34_04, as done under
 * "AbyssGuide".
 */
using System;

namespace FF.Guide.Abyss
{
    public class AbyssGuide : GuidePlayer
    {
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }
        
        protected override bool IsPlayerReady()
        {
            return Contexts.World.IsUnlocked("dungeon_abyss");
        }
        
        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone("AbyssGuide", "Tutsc_34_04");
        }
        
        private static readonly Type[] StepTypes = 
        {
            typeof(Steps.Tutsc_34_01),
            typeof(Steps.Tutsc_34_02),
            typeof(Steps.Tutsc_34_03),
            typeof(Steps.Tutsc_34_04)
        };
    }
}
