/*
 * After a main-battle win, runs the shared victory handling and queues a transition with delay 3.
 * It goes to Reset when the current wave equals the last stage listed for the zone, and to None
 * otherwise. A pending transition stops processing early, because Entitas refuses a second add.
 */
using GameEnums;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using UnityEngine;

public class MainBattleStateVictorySystem : BattleStateVictorySystem
{
    public MainBattleStateVictorySystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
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
        var zone = _battleManagerContext.btlMgrWave.Zone;
        var fieldStageList = Contexts.Meta.GD.GetList<FieldStage>(zone);
        // The zone's last FieldStage entry is treated as the final stage, and Count-1 requires the
        // list to be non-empty. With stages 1 to 10 listed, wave 10 leads to Reset and wave 7 to
        // None.
        if (fieldStageList[fieldStageList.Count-1].stage == _battleManagerContext.btlMgrWave.Wave)
        {
            e.AddBtlMgrStateTransition(BattleState.Victory, BattleState.Reset, 3);
        }
        else
        {
            e.AddBtlMgrStateTransition(BattleState.Victory, BattleState.None, 3);
        }
    }
}
