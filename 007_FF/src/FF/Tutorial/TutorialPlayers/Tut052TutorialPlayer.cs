/*
 * Ready whenever the zone-entry popup is visible, with no other screen checks, and playable until
 * field wave 2-7 is cleared.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using UI;

    public class Tut052TutorialPlayer : M1TutorialPlayer
    {

        public Tut052TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            return _toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ZoneEnterPopup>();
        }

        public override bool IsPlayable()
        {
            return !Contexts.World.IsFieldWaveCleared(2, 7);
        }
    }
}
