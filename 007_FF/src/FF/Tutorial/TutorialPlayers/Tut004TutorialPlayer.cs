/*
 * Adds the station_open unlock to the base readiness checks, and is always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut004TutorialPlayer : M3TutorialPlayer
    {
        public Tut004TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && Contexts.World.IsUnlocked("station_open");
        }
    }
}
