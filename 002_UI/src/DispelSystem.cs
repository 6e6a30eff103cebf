/*
 * Handles dispel requests. For each entity carrying a proxy dispel, it looks up the target by id;
 * if the target is in combat, is not reported by IsBtlUnitImmuneToRcvyDsp and is not banished, it
 * asks the logic service to dispel it.
 */
using Entitas;
using System.Collections.Generic;

public class DispelSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;

    public DispelSystem(BattleContext battleContext) : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleProxyDispel);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleProxyDispel;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        foreach (var entity in entities)
        {
            var targetE = _battleContext.GetEntityWithId(entity.battleProxyDispel.TargetEid);
            // The checks short-circuit in order, so DispelUnit runs only after the others pass,
            // and the view event is replaced only when DispelUnit returns true.
            if (_battleContext.LogicService.IsBtlUnitInCombat(targetE)
                && !_battleContext.LogicService.IsBtlUnitImmuneToRcvyDsp(targetE)
                && !_battleContext.LogicService.IsBtlUnitCCBanished(targetE)
                && _battleContext.LogicService.DispelUnit(targetE, true))
            {
                targetE.ReplaceBattleViewDispelHappened(GameEnums.DispelType.Dispel);
            }
        }
    }
}
