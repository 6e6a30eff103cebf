/*
 * When a CARMELITA unit's combat-state transition targets Move, the reactive system stops the
 * unit. It then arms a 0.1-second jump delay and raises the Move state flag. The transition
 * component is collected whenever it is added or replaced, and Filter keeps only Move targets of
 * the CARMELITA logic group.
 */
using Battle;
using Entitas;
using GameEnums;
using World;

/// <summary>
/// BattleUnit: CARMELITA 進入 Move CombatState
/// </summary>
public class CARMELITACombatStateMoveTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;

    /// <summary>
    /// Seconds written into the jump-delay component on every entry into Move. Replace resets the
    /// value even when an earlier delay is still counting down.
    /// </summary>
    private const float JUMP_STOP_DELAY = 0.1f;

    public CARMELITACombatStateMoveTransitionOnEnterSystem(BattleContext battleContext)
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
               entity.battleUnitCombatStateTransition.TransitTo == UnitCombatState.Move &&
               entity.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.CARMELITA;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // The unit is stopped before the Move flag is raised, so the stop happens as part of
            // entering the state.
            _battleContext.LogicService.StopUnit(e);
            e.ReplaceBattleUnitCARMELITAJumpDelay(JUMP_STOP_DELAY);
            e.isBattleUnitCombatStateMove = true;
        }
    }
}
