/*
 * For ERIKA units whose transition targets Disabled, this subclass of the generic Disabled-entry
 * system runs ERIKA_ResetActions on each one. Its Execute replaces the base Execute without
 * calling it, so for entities this Filter accepts, only the reset shown here runs.
 */
using GameEnums;

/// <summary>
/// ERIKA 轉換進入 Disabled (加強技能時間到)，需要做額外的 reset
/// SEE Also: UnitCombatStateDisabledTransitionOnEnterSystem.cs
/// SEE Also: HILLCombatStateDisabledTransitionOnEnterSystem.cs
/// </summary>
public class ErikaCombatStateDisabledTransitionOnEnterSystem : UnitCombatStateDisabledTransitionOnEnterSystem
{
    public ErikaCombatStateDisabledTransitionOnEnterSystem(BattleContext battleContext)
        : base(battleContext)
    {
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitCombatStateTransition &&
               entity.battleUnitCombatStateTransition.TransitTo == UnitCombatState.Disabled &&
               entity.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.ERIKA;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _battleContext.LogicService.ERIKA_ResetActions(e);
        }
    }
}
