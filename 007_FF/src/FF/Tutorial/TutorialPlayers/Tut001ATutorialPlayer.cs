/*
 * Needs the base readiness checks and runs only while field wave 1-1 is uncleared. IsReady repeats
 * the wave check, so it fails too once that wave is cleared.
 */
namespace FF.Tutorial.TutorialPlayers
{

    public class Tut001ATutorialPlayer : M3TutorialPlayer
    {
        public Tut001ATutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return base.IsReady() && !Contexts.World.IsFieldWaveCleared(1, 1);
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(1, 1);
        }
    }
}
