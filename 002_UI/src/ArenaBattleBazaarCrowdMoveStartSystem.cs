/*
 * Starts the bazaar crowds moving when a bazaar entity's timer runs out. It reacts to entities
 * with both Timer and BattleArenaBazaar whose timer is at or below zero, then gives every spawner
 * a speed of BAZAAR_MOVE_SPEED.
 */
using Entitas;
using System.Collections.Generic;

public class ArenaBattleBazaarCrowdMoveStartSystem : ReactiveSystem<BattleEntity>
{
    private BattleContext _battleContext;

    private IGroup<BattleEntity> _spawners;
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public ArenaBattleBazaarCrowdMoveStartSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;

        _spawners = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.AllOf(new IMatcher<BattleEntity>[] { BattleMatcher.Timer, BattleMatcher.BattleArenaBazaar }));
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.isBattleArenaBazaar && entity.hasTimer && entity.timer.Value <= 0f;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        var MOVE_SPEED = Contexts.GetConstant<float>("BAZAAR_MOVE_SPEED");
        foreach(var spawner in _spawners.GetEntities(_buffer))
        {
            // User spawners get the positive value and all others get the negated one, so the two
            // sides move in opposite X directions.
            spawner.AddSpeed(spawner.battleTeam.Value == GameEnums.TeamType.User ? MOVE_SPEED : -MOVE_SPEED);
        }
    }
}
