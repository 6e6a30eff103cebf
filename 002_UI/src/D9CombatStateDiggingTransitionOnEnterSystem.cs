/*
 * Any battle unit whose transition targets Digging is stopped and gets the D9 Digging flag. Unlike
 * the CARMELITA system, Filter here checks no logic group.
 */
using Battle;
using Entitas;
using GameEnums;
using World;

/// <summary>
/// BattleUnit: 進入 D9 Digging CombatState
/// </summary>
public class D9CombatStateDiggingTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
{
    private BattleContext _battleContext;

    public D9CombatStateDiggingTransitionOnEnterSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitCombatStateTransition &&
               entity.battleUnitCombatStateTransition.TransitTo == UnitCombatState.Digging;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _battleContext.LogicService.StopUnit(e);
            // D9CombatStateDiggingTransitionOnExitSystem clears this flag again when a later
            // transition leaves Digging.
            e.isBattleUnitCombatStateD9Digging = true;
        }
    }
}
