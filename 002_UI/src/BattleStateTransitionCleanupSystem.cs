/*
 * Removes the state transition during cleanup once its delay is zero or below. This frees the slot
 * so Execute systems guarded by hasBtlMgrStateTransition can queue the next transition.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class BattleStateTransitionCleanupSystem : ICleanupSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public BattleStateTransitionCleanupSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Cleanup()
    {
        // Returns quietly when no state entity exists.
        if (_battleManagerContext.btlMgrStateEntity == null)
        {
            return;
        }

        var e = _battleManagerContext.btlMgrStateEntity;

        if (!e.hasBtlMgrStateTransition)
        {
            return;
        }

        // Delay가 0보다 크면 남겨두기
        if (e.btlMgrStateTransition.TransitDelay > 0)
        {
            return;
        }

        e.RemoveBtlMgrStateTransition();
    }
}
