/*
 * Adds the mailbox_open unlock to the base readiness checks, and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut002TutorialPlayer : M3TutorialPlayer
    {
        public Tut002TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && Contexts.World.IsUnlocked("mailbox_open");
        }
    }
}
