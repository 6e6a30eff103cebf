/*
 * Adds the hall_open unlock to the base readiness checks, and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut010TutorialPlayer : M3TutorialPlayer
    {
        public Tut010TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && Contexts.World.IsUnlocked("hall_open");
        }
    }
}
