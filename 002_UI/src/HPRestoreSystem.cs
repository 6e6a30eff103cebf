/*
 * Each frame, heals every in-combat battle unit by a percentage of its final max HP whenever its
 * restore countdown expires. The countdown lives in the unit's HP-restore component. On expiry the
 * DOT interval constant is added to the leftover time, and every frame the battle manager's delta
 * time is subtracted. Units out of combat are skipped before the decrement, so their countdown
 * stays where it was.
 */
using System;
using System.Collections.Generic;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using Spine;
using Utilities;

public class HPRestoreSystem : IExecuteSystem
{

    readonly BattleContext _battleContext;
    readonly BattleManagerContext _battleManagerContext;
    readonly IGroup<BattleEntity> _units;
    readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    /// <summary>
    /// Constructor
    /// </summary>
	public HPRestoreSystem (BattleContext battleContext)
	{
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
	}

    public void Execute ()
	{

        if (_battleContext.isReadyToDeactivate)
            return;

        var deltaSec = _battleManagerContext.btlMgrDeltaTime.Value;

        var logicService = _battleContext.LogicService;
        
        foreach (var unit in _units.GetEntities(_buffer))
        {
            if (!logicService.IsBtlUnitInCombat(unit))
                continue;

            if (unit.battleUnitHPRestore.TimeLeft <= 0.0f)
            {
                // Adding to the leftover time instead of setting it keeps any overshoot; a timer
                // at -0.1 with an interval of 1.0 restarts at 0.9.
                unit.ReplaceBattleUnitHPRestore(unit.battleUnitHPRestore.TimeLeft + Contexts.GetConstant<float>("DOT_EFFECT_INTERVAL"));

                // 단위[%]
                ObscuredFloat healAmt = unit.battleFinalStatHPRestore.Value;
                if (healAmt > 0.0f)
                {
                    // Example: max HP 1000 and a restore stat of 2 give 20; with current HP 990
                    // the sum of 1010 is capped at 1000, so HP rises only to the maximum.
                    var amount = FFInteger.FloatMulti(unit.battleFinalStatHP.Value, healAmt / 100.0f);
                    long heal = Math.Min(unit.battleFinalStatHP.Value, unit.battleCurHP.Value + amount);
                    if (heal > unit.battleCurHP.Value)
                        unit.ReplaceBattleCurHP(heal);
                }
                
            }

            unit.ReplaceBattleUnitHPRestore(unit.battleUnitHPRestore.TimeLeft - deltaSec);            
        }
    }
}
