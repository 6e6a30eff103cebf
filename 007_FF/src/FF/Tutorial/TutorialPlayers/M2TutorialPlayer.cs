/*
 * A generic chapter player that is always ready, and always playable through its base class.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using TutorialChapters;

    public class M2TutorialPlayer : M1TutorialPlayer
    {

        public M2TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return true;
        }
    }
}
