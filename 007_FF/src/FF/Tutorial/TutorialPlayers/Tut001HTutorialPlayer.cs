/*
 * Uses the base readiness checks and stays playable until field wave 1-5 is cleared.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut001HTutorialPlayer : M3TutorialPlayer
    {
        public Tut001HTutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(1, 5);
        }
    }
}
