/*
 * Ready only when standby_deck_slot is unlocked, the player owns at least three units and the
 * zone-entry popup is visible. Always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using UI;

    public class Tut012TutorialPlayer : M1TutorialPlayer
    {
        public Tut012TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!_toolkit.GetWorldContext().IsUnlocked("standby_deck_slot"))
            {
                return false;
            }

            // With two units this fails, and with three it passes.
            if (_toolkit.GetWorldContext().worldUnitHelperService.instance.GetPlayerUnits().count < 3)
            {
                return false;
            }

            if (!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ZoneEnterPopup>())
            {
                return false;
            }

            return true;
        }
    }
}
