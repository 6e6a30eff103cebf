using GameEnums;

/// <summary>
/// HILL 轉換進入 Disabled (加強技能時間到)，需要做額外的 reset。
/// SEE Also: UnitCombatStateDisabledTransitionOnEnterSystem.cs
/// SEE Also: ErikaCombatStateDisabledTransitionOnEnterSystem.cs
/// </summary>
public class HILLCombatStateDisabledTransitionOnEnterSystem : UnitCombatStateDisabledTransitionOnEnterSystem
{
    public HILLCombatStateDisabledTransitionOnEnterSystem(BattleContext battleContext)
        : base(battleContext)
    {
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitCombatStateTransition &&
               entity.battleUnitCombatStateTransition.TransitTo == UnitCombatState.Disabled &&
               entity.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.HILL;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            _battleContext.LogicService.HILL_ReleaseStun(e);
        }
    }
}
