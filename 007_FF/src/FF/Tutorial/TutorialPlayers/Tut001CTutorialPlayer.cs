/*
 * Uses the base readiness checks unchanged and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut001CTutorialPlayer : M3TutorialPlayer
    {
        public Tut001CTutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }
    }
}
