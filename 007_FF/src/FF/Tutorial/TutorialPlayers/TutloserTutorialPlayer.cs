/*
 * Ready once the player has lost at least once, replacing the base readiness checks. Always
 * playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class TutloserTutorialPlayer : M3TutorialPlayer
    {
        public TutloserTutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return Contexts.World.GetLoseCount() >= 1;
        }
    }
}
