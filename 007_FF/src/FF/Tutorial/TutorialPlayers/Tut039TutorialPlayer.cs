/*
 * Ready while the main battle is in combat, x2_speed_up is unlocked and the field battle screen is
 * visible. Always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using UI.Field;

    public class Tut039TutorialPlayer : M1TutorialPlayer
    {
        public Tut039TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!_toolkit.GetWorldContext().IsUnlocked("x2_speed_up"))
            {
                return false;
            }

            var battleManagerContext = _toolkit.GetBattleManagerContext("MainBattle");
            if (battleManagerContext == null)
            {
                return false;
            }

            // The state flag is tested before the state entity is read, so the entity is only read
            // when the flag is set.
            if (!battleManagerContext.isBtlMgrState || !battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
            {
                return false;
            }

            if (!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<FieldBattleUI>())
            {
                return false;
            }

            return true;
        }
    }
}
