/*
 * Sends the tutorial to NextTutorialSections[0] while the TUTO_GIVE_GEAR reward has not been
 * taken, and to NextTutorialSections[1] once it has.
 */
using FF;
using FENVOLIA.Backend;
using UI.GearUpgrade;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut028 {
    public class OpenReinforceSection : M3TutorialSection {

        protected override TutorialSection GetNextTutorialSection()
        {
            var labelID = "TUTO_GIVE_GEAR";
            if (!global::Contexts.World.IsOneTimeRewardTaken(labelID))
            {
                return NextTutorialSections[0];
            }

            return NextTutorialSections[1];
        }
    }
}
