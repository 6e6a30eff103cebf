/*
 * Creates BattleEntity objects inside a given BattleContext: user, enemy, token, sub and portal
 * units, the background, spawn points and a unit dropper. Positions are System.Numerics Vector2
 * values, so callers holding UnityEngine vectors must convert them first. User and enemy units
 * take a WorldEntity, while token and sub units take the parent unit's entity id instead.
 */
using System.Numerics;

namespace Meta
{
    public interface IEntityService
    {
        BattleEntity CreateUserUnit(BattleContext battleContext, string unitID, Vector2 pos, WorldEntity wiUnitE);

        BattleEntity CreateEnemyUnit(BattleContext battleContext, string unitID, Vector2 pos, bool isBoss, WorldEntity wiUnitE);

        BattleEntity CreateTokenUnit(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team, int parentUnitEid);

        BattleEntity CreateSubUnit_DOPE(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team, int parentUnitEid);

        BattleEntity CreatePortalUnit(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team);

        /// <summary>
        /// Builds an enemy from a level and a PartyType with no WorldEntity; here pos comes before
        /// unitID, the reverse of the other unit creators.
        /// </summary>
        BattleEntity CreateEnemyUnitWithoutWorldInst(BattleContext battleContext, Vector2 pos, string unitID, int level, bool isBoss, GameEnums.PartyType partyType);

        BattleEntity CreateBackground(BattleContext battleContext, string backgroundId);

        BattleEntity CreateSpawnPoint(BattleContext battleContext, GameEnums.TeamType team, Vector2 position, float spawnCooltime, float spawnSpeedBoost, bool defaultSpawner = true);

        BattleEntity CreateUnitDropper(BattleContext battleContext, GameEnums.TeamType team);
    }
}
