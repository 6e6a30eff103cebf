/*
 * Declares the clash tutorial with four step types. It becomes ready once the world reports
 * "dungeon_clash" unlocked, and counts as finished once Tutsc_19_04 is recorded done under
 * "ClashGuide".
 */
using System;
using FF.Guide.Clash.Steps;
using GameEnums;
using UnityEngine;


namespace FF.Guide.Clash {
    public class ClashGuide : GuidePlayer {
        
        static readonly Type[] StepTypes =  {
            typeof(Tutsc_19_01),
            typeof(Tutsc_19_02),
            typeof(Tutsc_19_03),
            typeof(Tutsc_19_04),
        };

        internal override Type[] GetStepTypes() {
            return StepTypes;
        }

        protected override bool IsPlayerReady() => Contexts.World.IsUnlocked("dungeon_clash");

        protected override bool IsPlayerFinished() => Contexts.World.IsTutoGuideStepDone("ClashGuide", "Tutsc_19_04");
    }
}
