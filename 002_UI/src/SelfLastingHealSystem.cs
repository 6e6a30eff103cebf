/*
 * Each frame, ticks every lasting-heal passive effect and heals the effect's owner unit when its
 * countdown expires. The effect entity carries an interval, a heal percent and the time left, and
 * its owner is found through the passive effect owner eid. Owners out of combat are skipped and
 * their countdown is left untouched. On expiry the interval is added to the leftover time, and the
 * owner is healed through the logic service by that percent of its final max HP.
 */
using System.Collections.Generic;
using Battle;
using Entitas;
using Utilities;
using CodeStage.AntiCheat.ObscuredTypes;

public class SelfLastingHealSystem : IExecuteSystem
{

    readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    readonly BattleContext        _battleContext;
    readonly BattleManagerContext _battleManagerContext;
    IGroup<BattleEntity>          _lastingHealEntities;

    /// <summary>
    /// Constructor
    /// </summary>
	public SelfLastingHealSystem (BattleContext battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
        _lastingHealEntities = _battleContext.GetGroup(BattleMatcher.BattleUnitPassiveEffectLastingHeal);
	}

    public void Execute ()
    {
        if (_battleContext.isReadyToDeactivate)
            return;
        
        foreach (var lastingHeal in _lastingHealEntities.GetEntities(_buffer))
        {
            var effectedUnit = _battleContext.GetEntityWithId(lastingHeal.battleUnitPassiveEffectOwnerEid.Value);
            
            if (!_battleContext.LogicService.IsBtlUnitInCombat(effectedUnit))
                continue;

            if (lastingHeal.battleUnitPassiveEffectLastingHeal.TimeLeft <= 0.0f)
            {
                lastingHeal.ReplaceBattleUnitPassiveEffectLastingHeal(lastingHeal.battleUnitPassiveEffectLastingHeal.Interval, lastingHeal.battleUnitPassiveEffectLastingHeal.HealPct, lastingHeal.battleUnitPassiveEffectLastingHeal.Interval + lastingHeal.battleUnitPassiveEffectLastingHeal.TimeLeft);
                // Example: a max HP of 8000 and a HealPct of 5 heal 400 per interval.
                long amount = FFInteger.FloatMulti(effectedUnit.battleFinalStatHP.Value, lastingHeal.battleUnitPassiveEffectLastingHeal.HealPct / 100.0f);
                Battle.LogicService logic = _battleContext.LogicService;
                logic.HealUnit(effectedUnit.battleGDUnit.GDUnit.id_s, effectedUnit, amount, "heal_1");
            }

            var deltaSec = _battleManagerContext.btlMgrDeltaTime.Value;
            // This reads TimeLeft after any refill above, so the current frame's delta is still
            // subtracted in the frame the heal fires.
            lastingHeal.ReplaceBattleUnitPassiveEffectLastingHeal(lastingHeal.battleUnitPassiveEffectLastingHeal.Interval, lastingHeal.battleUnitPassiveEffectLastingHeal.HealPct, lastingHeal.battleUnitPassiveEffectLastingHeal.TimeLeft - deltaSec);
        }
    }
}
