/*
 * Uses the base readiness checks and stays playable until field wave 1-6 is cleared.
 */
namespace FF.Tutorial.TutorialPlayers
{
    public class Tut001JTutorialPlayer : M3TutorialPlayer
    {
        public Tut001JTutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(1, 6);
        }
    }
}
