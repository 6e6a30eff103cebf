/*
 * Adds the embassy_open unlock to the base readiness checks and is always playable. The base check
 * runs first, so the unlock lookup is skipped when it fails.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut015TutorialPlayer : M3TutorialPlayer
    {
        public Tut015TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!base.IsReady())
            {
                return false;
            }

            if (!_toolkit.GetWorldContext().IsUnlocked("embassy_open"))
            {
                return false;
            }

            return true;
        }
    }
}
