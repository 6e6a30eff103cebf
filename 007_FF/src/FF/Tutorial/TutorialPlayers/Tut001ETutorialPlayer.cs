/*
 * Uses the base readiness checks and stays playable until field wave 1-3 is cleared.
 */
namespace FF.Tutorial.TutorialPlayers
{

    public class Tut001ETutorialPlayer : M3TutorialPlayer
    {
        public Tut001ETutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(1, 3);
        }
    }
}
