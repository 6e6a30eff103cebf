/*
 * Picks the section that follows the hall explanation: index 1 when the ascension one-time reward
 * is already taken, and index 0 otherwise.
 */
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut010
{
    public class AboutHallSection : M4TutorialSection
    {
        protected override TutorialSection GetNextTutorialSection()
        {
            var oneTimeRewardID = "TUTO_ABOUT_ASCENSION";
            if(Contexts.World.IsOneTimeRewardTaken(oneTimeRewardID))
            {
                return NextTutorialSections[1];
            }
            return NextTutorialSections[0];
        }
    }
}
