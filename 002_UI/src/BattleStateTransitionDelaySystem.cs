/*
 * Counts a pending state transition's delay down by btlMgrDeltaTime on each execute. For example,
 * 1.5 with a 0.5 step goes to 1.0, 0.5 and then 0.0, and only the last value passes the on-enter
 * and on-exit filters.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


internal class BattleStateTransitionDelaySystem : IExecuteSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public BattleStateTransitionDelaySystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Execute()
    {
        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.hasBtlMgrStateTransition)
        {
            return;
        }

        // Zero or negative delays are left for the reactive systems and the cleanup system to
        // finish.
        if (e.btlMgrStateTransition.TransitDelay <= 0.0f)
        {
            return;
        }

        // Need to wait for transition
        float deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

        // e에 대한 수정은 Execute가 끝난 후 반영
        e.ReplaceBtlMgrStateTransition(e.btlMgrStateTransition.TransitFrom,
                                       e.btlMgrStateTransition.TransitTo,
                                       e.btlMgrStateTransition.TransitDelay - deltaTime);
    }
}
