/*
 * Adds the market_open unlock to the base readiness checks, and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut005TutorialPlayer : M3TutorialPlayer
    {
        public Tut005TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && Contexts.World.IsUnlocked("market_open");
        }
    }
}
