/*
 * Whenever a battle unit whose logic group is SubUnitOBEM has its current HP set, copies its final
 * max HP and its current HP onto the unit named by its sub-unit eid component, so that unit
 * mirrors its health.
 */
using System.Collections.Generic;

using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

/// <summary>
/// Final 체력을 서브 유닛에 copy
/// <para>Reactive System: BattleCurHP 컴포넌트가 변할 때마다 실행됨</para>
/// </summary>
public class SubUnitDOPECurHPSystem : ReactiveSystem<BattleEntity>
{
    readonly BattleContext _battleContext;
    readonly BattleManagerContext _battleManagerContext;

    /// <summary>
    /// Constructor
    /// </summary>
    public SubUnitDOPECurHPSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleCurHP);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleCurHP && entity.isBattleUnit && entity.battleGDUnit.GDUnit.LogicGroup == GameEnums.UnitLogicGroup.SubUnitOBEM;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            var unit = _battleContext.GetEntityWithId(entity.battleSubUnitDOPEEid.Value);
            unit.ReplaceBattleFinalStatHP(entity.battleFinalStatHP.Value);
            // This replaces the linked unit's current HP, which triggers this collector and any
            // other BattleCurHP collector again; the linked unit passes this filter only if it is
            // also in the SubUnitOBEM group.
            unit.ReplaceBattleCurHP(entity.battleCurHP.Value);
        }
    }
}
