/*
 * Guide player for the five nightmare-dungeon steps. It becomes ready once "dungeon_nightmare" is
 * unlocked and finishes when the last step, Tutsc_23_05, is recorded done.
 */
using System;
using FF.Guide.Nightmare.Steps;

namespace FF.Guide.Nightmare
{
    public class NightmareGuide : GuidePlayer
    {
        /// <summary>
        /// Tutsc_23_02 through Tutsc_23_05 each require the entry before them to be recorded done.
        /// Keep this order in step with those checks.
        /// </summary>
        static readonly Type[] StepTypes = {
            typeof(Tutsc_23_01),
            typeof(Tutsc_23_02),
            typeof(Tutsc_23_03),
            typeof(Tutsc_23_04),
            typeof(Tutsc_23_05)
        };
        
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }
        
        protected override bool IsPlayerReady()
        {
            if (!Contexts.World.IsUnlocked("dungeon_nightmare"))
            {
                return false;
            }

            return true;
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(NightmareGuide), nameof(Tutsc_23_05));
        }
    }
}
