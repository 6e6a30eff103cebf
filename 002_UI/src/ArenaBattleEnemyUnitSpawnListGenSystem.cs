/*
 * When a spawner component is added, builds the spawn list for each enemy-team spawner by passing
 * it to the logic service. User spawners and entities without a position or team are filtered out.
 */
using Entitas;
using GameEnums;
using System.Collections.Generic;

public class ArenaBattleEnemyUnitSpawnListGenSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    public ArenaBattleEnemyUnitSpawnListGenSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitSpawner.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Filter runs at execute time, so an entity whose team or position is set after the
        // spawner was added still qualifies if both are present by then.
        return entity.hasBattleUnitSpawner && entity.hasPosition && entity.hasBattleTeam && entity.battleTeam.Value == TeamType.Enemy;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            _battleContext.LogicService.GenerateSpawnListForPlayableUnit(entity);
        }
    }
}
