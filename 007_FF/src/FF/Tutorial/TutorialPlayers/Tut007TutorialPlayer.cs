/*
 * Adds the friend_open unlock to the base readiness checks, and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut007TutorialPlayer : M3TutorialPlayer
    {

        public Tut007TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && Contexts.World.IsUnlocked("friend_open");
        }
    }
}
