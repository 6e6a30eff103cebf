/*
 * Queues what follows a won eclipse wave. Once the victory flag is set and no transition is
 * pending, it runs the shared victory handling. It then schedules a transition with delay 3: to
 * Reset after the last wave, or to None otherwise.
 */
using GameEnums;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using UnityEngine;

public class EclipseBattleStateVictorySystem : BattleStateVictorySystem
{
    public EclipseBattleStateVictorySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    public override void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;
        if (!e.isBtlMgrStateVictory) return;
        Process(e);
    }

    protected override void Process(BattleManagerEntity e)
    {
        // Adding the transition while one exists would throw in Entitas, so a pending transition
        // stops processing here.
        if (e.hasBtlMgrStateTransition) return;
        
        base.Process(e);
        
        // Next round
        var maxWave = _battleManagerContext.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
        // With 6 waves in total, wave 6 leads to Reset and waves 1 to 5 lead to None.
        if (_battleManagerContext.btlMgrWave.Wave == maxWave)
        {
            e.AddBtlMgrStateTransition(BattleState.Victory, BattleState.Reset, 3);
        }
        else
        {
            e.AddBtlMgrStateTransition(BattleState.Victory, BattleState.None, 3);
        }
    }
}
