/*
 * After an arena win, runs the shared victory handling and queues a transition from Victory to
 * Reset with delay 3. There is no wave check, so every win goes to Reset. The guard on a pending
 * transition keeps a second one from being added while the first waits.
 */
using GameEnums;
using Entitas;
using GameData.JsonObject;
using UnityEngine;

public class ArenaBattleStateVictorySystem : BattleStateVictorySystem
{
    public ArenaBattleStateVictorySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        if (e.hasBtlMgrStateTransition) return;
        
        base.Process(e);
        
        // Next round
        e.AddBtlMgrStateTransition(BattleState.Victory, BattleState.Reset, 3);
    }
}
