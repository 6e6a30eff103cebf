/*
 * Spawns an enemy spawner's queued units one per cooldown. Each time an enemy spawner's timer
 * reaches zero with entries left, the first entry becomes an enemy unit and is removed from the
 * list. If the unit's game data enables an appear motion, it gets a random X between the user
 * spawner's X plus 2 and the enemy spawner's X minus 2, and keeps its queued Y. Any other unit
 * uses its queued position. A boss entry also records the new entity's id as the stage boss that
 * appeared.
 */
using Entitas;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;
public class RoomEnemyUnitSpawner_SLIMERAIN_System : ReactiveSystem<BattleEntity>
{
    BattleContext             _battleContext;
    BattleManagerContext      _battleManagerContext;
    private IGroup<BattleEntity> _spawners;

    public RoomEnemyUnitSpawner_SLIMERAIN_System (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
        _spawners = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
    }
	
    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.AllOf(
            BattleMatcher.BattleUnitSpawner,
            BattleMatcher.BattleUnitSpawnList,
            BattleMatcher.Timer
        ));
    }

    protected override bool Filter (BattleEntity entity)
    {
        return entity.hasBattleUnitSpawner && entity.hasBattleUnitSpawnList && entity.battleUnitSpawnList.List.Count > 0
            && entity.battleTeam.Value == GameEnums.TeamType.Enemy && entity.hasTimer && entity.timer.Value <= 0.0f;
    }
	
    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            // Adding the cooldown to the current timer, which is zero or negative here, keeps the
            // leftover time; for example, -0.05 with a cooldown of 1.5 becomes 1.45.
            entity.ReplaceTimer(entity.timer.Value + entity.battleUnitSpawner.CoolTime);

            var spawnList = entity.battleUnitSpawnList.List;
            var spawn = spawnList.First();

            // First throws if no spawner of that team exists, so both a user spawner and an enemy
            // spawner must be present.
            var left = _spawners.AsEnumerable().First(e => e.battleTeam.Value == GameEnums.TeamType.User).position.Value.X + 2f;
            var right = _spawners.AsEnumerable().First(e => e.battleTeam.Value == GameEnums.TeamType.Enemy).position.Value.X - 2f;
            
            var worldUnit    = Contexts.World.GetEntityWithId(spawn.WorldEid);
            Vector2 genPos = worldUnit.worldGDUnit.GDUnit.appearMotion ? new Vector2(Contexts.Meta.RandomService.Float(_battleContext.battleName.Value, left, right), spawn.GenPos.Y) : spawn.GenPos;
            var unitEntity   = Contexts.Meta.EntityService.CreateEnemyUnit(_battleContext, worldUnit.worldGDUnit.GDUnit.id_s, genPos, spawn.IsBoss, worldUnit);
		    if(spawn.IsBoss)
		    {
                _battleManagerContext.ReplaceBtlMgrStageBossAppeared(unitEntity.id.Value);
            }

            spawnList.RemoveAt(0);
            entity.ReplaceBattleUnitSpawnList(spawnList);
        }
}
}
