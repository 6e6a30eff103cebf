/*
 * Adds the bottom_unit unlock to the base readiness checks, and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut001DTutorialPlayer : M3TutorialPlayer
    {
        public Tut001DTutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && _toolkit.GetWorldContext().IsUnlocked("bottom_unit");
        }
    }
}
