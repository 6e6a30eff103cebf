/*
 * Clears the D9 Digging flag on any unit whose transition comes from Digging. It mirrors the enter
 * system that sets the flag, and both react to the same transition component.
 */
using Battle;
using Entitas;
using GameEnums;

/// <summary>
/// BattleUnit: 離開 D9 Digging CombatState
/// </summary>
public class D9CombatStateDiggingTransitionOnExitSystem : ReactiveSystem<BattleEntity>
{
    public D9CombatStateDiggingTransitionOnExitSystem(BattleContext battleContext)
        : base(battleContext)
    {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
    }

    protected override bool Filter(BattleEntity entity)
    {
        // Filter checks TransitFrom rather than TransitTo, so it fires for every exit from
        // Digging, whatever the next state is.
        return entity.hasBattleUnitCombatStateTransition &&
               entity.battleUnitCombatStateTransition.TransitFrom == UnitCombatState.Digging;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            e.isBattleUnitCombatStateD9Digging = false;
        }
    }
}
