/*
 * Ready once field wave 1-8 is cleared and the zone-entry popup is visible, and playable until
 * wave 1-9 is cleared. It replaces the base readiness checks instead of adding to them.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using UI;

    public class Tut050TutorialPlayer : M3TutorialPlayer
    {

        public Tut050TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(1, 9);
        }

        public override bool IsReady()
        {
            return Contexts.World.IsFieldWaveCleared(1, 8) &&
                _toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ZoneEnterPopup>();
        }
    }
}
