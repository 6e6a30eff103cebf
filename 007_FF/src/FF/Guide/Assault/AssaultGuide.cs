/*
 * Lists the five assault guide step types in order. The guide is ready once "dungeon_assault" is
 * unlocked, and finished when "AssaultGuide" has Tutsc_17_05 recorded as done.
 */
using System;
using FF.Guide.Assault.Steps;

namespace FF.Guide.Assault
{
    public class AssaultGuide : GuidePlayer
    {
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            return Contexts.World.IsUnlocked("dungeon_assault");
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone("AssaultGuide", "Tutsc_17_05");
        }

        private static readonly Type[] StepTypes =
        {
            typeof(Tutsc_17_01),
            typeof(Tutsc_17_02),
            typeof(Tutsc_17_03),
            typeof(Tutsc_17_04),
            typeof(Tutsc_17_05)
        };
    }
}
