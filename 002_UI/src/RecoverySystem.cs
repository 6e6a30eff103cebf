/*
 * Handles recovery requests carried by proxy entities. Each proxy names a target unit, and the
 * logic service's RecoveryUnit runs on that target only if the unit is in combat, fails the
 * IsBtlUnitImmuneToRcvyDsp check and is not CC-banished. When RecoveryUnit returns true, the
 * target gets a view component marking that a recovery happened.
 */
using System.Collections.Generic;
using Entitas;

public class RecoverySystem : ReactiveSystem<BattleEntity>
{
	
    readonly BattleContext _battleContext;
	
    /// <summary>
    /// Constructor
    /// </summary>
	public RecoverySystem (BattleContext battleContext) : base(battleContext)
	{
        _battleContext = battleContext;
	}
	
	protected override ICollector<BattleEntity> GetTrigger (IContext<BattleEntity> context)
	{
        return context.CreateCollector(BattleMatcher.BattleProxyRecovery);
	}
	
	protected override bool Filter (BattleEntity entity)
	{
        return entity.hasBattleProxyRecovery;
	}
	
	protected override void Execute (List<BattleEntity> entities)
    {
        foreach (var d in entities)
        {
            var targetUnit = _battleContext.GetEntityWithId(d.battleProxyRecovery.TargetEid);
            if (!_battleContext.LogicService.IsBtlUnitInCombat(targetUnit))
                continue;

            if (_battleContext.LogicService.IsBtlUnitImmuneToRcvyDsp(targetUnit))
                continue;

            if (_battleContext.LogicService.IsBtlUnitCCBanished(targetUnit))
                continue;

            if (!_battleContext.LogicService.RecoveryUnit(targetUnit))
                continue;
            
            // Replacing the component rather than adding it lets repeated recoveries on the same
            // unit signal the view each time.
            targetUnit.ReplaceBattleViewRecoveryHappened(GameEnums.RecoveryType.None);
        }
	}
}
