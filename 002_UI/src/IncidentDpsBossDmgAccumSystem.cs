/*
 * Whenever the incident DPS boss's current HP component is set, stores the boss's final max HP
 * minus its current HP as the battle manager's accumulated damage.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// 사건의 DPS 측정 보스의 누적 입힌 피해 누적
/// <para>Reactive System: BattleCurHP 컴포넌트가 변할 때마다 실행됨</para>
/// </summary>
public class IncidentDpsBossDmgAccumSystem : ReactiveSystem<BattleEntity>
{

    readonly BattleContext _battleContext;
    readonly BattleManagerContext _battleManagerContext;
	
    /// <summary>
    /// Constructor
    /// </summary>
	public IncidentDpsBossDmgAccumSystem (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
	}
	
	protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context)
	{
        return context.CreateCollector(BattleMatcher.BattleCurHP);
	}
	
	protected override bool Filter (BattleEntity entity)
	{
        return entity.hasBattleCurHP && entity.isBattleUnitIncidentDpsBoss;
	}
	
	protected override void Execute (List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            // The value is recomputed rather than added to, so it equals the HP the boss is
            // missing; for example, max 5000 and current 3200 store 1800, and healing the boss
            // lowers it.
            _battleManagerContext.ReplaceBtlMgrIncidentDpsAccum(entity.battleFinalStatHP.Value - entity.battleCurHP.Value);
        }
	}
}
