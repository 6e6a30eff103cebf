/*
 * After a PvP test win, runs the shared victory handling and queues a transition from Victory to
 * Reset with delay 3. No wave count is checked, so every win goes to Reset. A transition already
 * pending makes Process return before anything is added.
 */
using GameEnums;
using Entitas;
using GameData.JsonObject;
using UnityEngine;

public class PVPTestBattleStateVictorySystem : BattleStateVictorySystem
{
    public PVPTestBattleStateVictorySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
