/*
 * Adds the station_pickup_gatch unlock to the base readiness checks and is always playable. The
 * base check runs first, so the unlock lookup is skipped when it fails.
 */
namespace FF.Tutorial.TutorialPlayers
{

    public class Tut022TutorialPlayer : M3TutorialPlayer
    {
        public Tut022TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!base.IsReady())
            {
                return false;
            }

            if (!_toolkit.GetWorldContext().IsUnlocked("station_pickup_gatch"))
            {
                return false;
            }

            return true;
        }

    }

}
