using System.Linq;
using GameEnums;

namespace UI.TestBattle
{
    /// <summary>
    /// Puts units into the test battle. AddUnit makes a test unit, joins it to its team's
    /// "TestBattle" party and spawns it at once, where it waits for the battle start (nothing
    /// spawns a party's units once the battle is set up). SpawnUnit makes one and spawns it
    /// at once from the team's spawner (joinParty keeps it for restarts too), with the test
    /// switches for moving, normal attacks and active skills. KillAllUnits removes a team's units
    /// from the running battle.
    /// </summary>
    public static class TestBattleHelper
    {
        private const string BattleName = "TestBattle";

        private static WorldEntity CreateUnit(TeamType team, string unitID, int level)
        {
            return team == TeamType.User
                ? Contexts.WorldInstService.CreateWorldInstUserUnitForTestBattle(unitID, level, BattleName)
                : Contexts.WorldInstService.CreateWorldInstEnemyUnit(unitID, level, BattleName);
        }

        private static void JoinParty(TeamType team, WorldEntity unitE)
        {
            if (team == TeamType.User)
                Contexts.WorldInstService.JoinUserParty(unitE, BattleName);
            else
                Contexts.WorldInstService.JoinEnemyParty(unitE, BattleName);
        }

        public static void AddUnit(TeamType team, string unitID, int level = 1)
        {
            SpawnUnit(true, team, unitID, level);
        }

        public static void SpawnUnit(bool joinParty, TeamType team, string unitID, int level,
            int upperPsvLv = 0, bool move = true, bool normalAtk = true, bool activeSkill = true)
        {
            var unitE = CreateUnit(team, unitID, level);
            if (upperPsvLv > 0)
                unitE.ReplaceWorldUnitUpperPassiveSkillLevel(upperPsvLv);
            if (joinParty)
                JoinParty(team, unitE);

            var battleContext = Contexts.Battle(BattleName);
            var spawnerE = battleContext.GetGroup(BattleMatcher.BattleUnitSpawner).GetEntities()
                .FirstOrDefault(e => e.battleTeam.Value == team);
            if (spawnerE == null)
                return;

            var logic = battleContext.LogicService;
            var battleUnitE = logic.SpawnUnit(new Battle.UnitSpawnData(unitE.id.Value, false, logic.GetGenPos(BattleName, spawnerE)), spawnerE);
            if (battleUnitE == null)
                return;
            battleUnitE.isBattleTestUnitFreezeMove = !move;
            battleUnitE.isBattleTestUnitFreezeNormalAttack = !normalAtk;
            battleUnitE.isBattleTestUnitFreezeSkillAttack = !activeSkill;
        }

        public static void KillAllUnits(TeamType team)
        {
            var battleContext = Contexts.Battle(BattleName);
            foreach (var unitE in battleContext.GetGroup(BattleMatcher.BattleUnit).GetEntities().Where(e => e.battleTeam.Value == team).ToList())
            {
                battleContext.LogicService.DestroyBattleUnit(unitE);
            }
        }
    }
}
