/*
 * Ready during the main battle when its logic service exists, the user team has at least one deck
 * entry with a non-negative id, and the field battle screen is visible. Each check returns early,
 * so later lookups never touch a missing context.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System.Linq;
    using UI.Field;

    public class Tut013TutorialPlayer : M1TutorialPlayer
    {
        public Tut013TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            var battleContext = _toolkit.GetBattleContext("MainBattle");
            if (battleContext == null)
            {
                return false;
            }

            if (!battleContext.hasBattleLogicService)
            {
                return false;
            }

            var outFiledUnitsEntity = battleContext.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User);
            if(outFiledUnitsEntity == null)
            {
                return false;
            }

            // Negative ids are not counted. For example, [-1, 5] counts one and passes, while [-1,
            // -1] counts zero and fails.
            if(outFiledUnitsEntity.battleDeckOutFieldUnits.WorldEids.Where(item => item >= 0).Count() <= 0)
            {
                return false;
            }

            if(!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<FieldBattleUI>())
            {
                return false;
            }

            return true;
        }
    }
}
