/*
 * Spawns queued enemy units one at a time on a cooldown. When an enemy-team spawner with a
 * non-empty list has its timer at zero or below, it adds the cooldown to the timer and creates an
 * enemy from the first entry's world unit at that entry's position. Bosses are reported to the
 * battle manager context, then the entry is dequeued.
 */
using System.Linq;
using System.Collections.Generic;
using Entitas;
using GameData.JsonObject;

namespace Battle
{
    public class RoomEnemyUnitSpawner_NORMAL_System : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;        
        private BattleManagerContext _battleManagerContext;        
        
        public RoomEnemyUnitSpawner_NORMAL_System(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            // The manager context is looked up once, by this battle's name.
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, 
                                                            BattleMatcher.BattleUnitSpawnList, 
                                                            BattleMatcher.Timer));
        }

        protected override bool Filter(BattleEntity entity)
        {
            return  entity.hasBattleUnitSpawner && entity.hasBattleUnitSpawnList &&
                    (entity.battleUnitSpawnList.List.Count>0) && entity.battleTeam.Value == GameEnums.TeamType.Enemy &&                   
                    entity.hasTimer && entity.timer.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entityRETR in entities)
            {
                // Adding to the current value carries any overshoot over: a timer of -0.2 with a
                // cooldown of 3 becomes 2.8. Replacing the timer also re-collects the spawner.
                entityRETR.ReplaceTimer(entityRETR.timer.Value + entityRETR.battleUnitSpawner.CoolTime);

                var spawnList = entityRETR.battleUnitSpawnList.List;
                var spawnData = spawnList.First();
                var worldEntity = Contexts.World.GetEntityWithId(spawnData.WorldEid);
                
                var fearEnemy = Contexts.Meta.EntityService.CreateEnemyUnit(
                    _battleContext, 
                    worldEntity.worldGDUnit.GDUnit.id_s, 
                    spawnData.GenPos, 
                    spawnData.IsBoss, 
                    worldEntity);

                if (spawnData.IsBoss)
                {
                    // Records the spawned boss's id as the stage's appeared boss.
                    _battleManagerContext.ReplaceBtlMgrStageBossAppeared(fearEnemy.id.Value);
                }
                
                // The list is changed in place and then replaced with itself to raise a component
                // change. Each trigger spawns a single entry, however far below zero the timer
                // went.
                spawnList.RemoveAt(0);
                entityRETR.ReplaceBattleUnitSpawnList(spawnList);
            }
        }
    }
}
