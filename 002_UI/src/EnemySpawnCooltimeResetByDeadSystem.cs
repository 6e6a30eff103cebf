/*
 * When a unit becomes dead, checks whether any enemy-team unit is still alive, and if none is,
 * sets the enemy spawner's timer to zero.
 */
using Entitas;
using GameEnums;
using System.Collections.Generic;
using System.Linq;

public class EnemySpawnCooltimeResetByDeadSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;

    private IGroup<BattleEntity> _units;

    public EnemySpawnCooltimeResetByDeadSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitStateDead);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.isBattleUnitStateDead;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach(var dead in entities)
        {
            // Only the first entity of the batch is handled, because the return after it ends
            // Execute; the check is global, so one pass covers every death collected together.
            if(_units.AsEnumerable().Any(unitE => { return unitE.battleTeam.Value == TeamType.Enemy && !_battleContext.LogicService.IsBtlObjDead(unitE); })== false)
            {
                // FirstOrDefault picks the first enemy-team spawner in the group.
                _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner).AsEnumerable().FirstOrDefault(sE => { return sE.battleTeam.Value == TeamType.Enemy; }).ReplaceTimer(0f);
            }
            return;
        }
    }
}
