/*
 * On each Execute, looks for restart proxy entities, but only while the battle is in Combat or
 * Defeat and the manager is not ready to deactivate. It turns one proxy into a zero-delay
 * transition from the current state to Restart and marks that proxy destroyed. Any further proxies
 * stay in the group for later runs.
 */
using System.Collections.Generic;
using BtlMgr.Proxy;
using Entitas;
using GameEnums;

/// <summary>
/// Turns a restart proxy entity into a transition to Restart (the restart systems' state), but only during Combat or
/// Defeat.
/// </summary>
public class RestartSystem
    : IExecuteSystem
{
    private readonly BattleManagerContext _battleManagerContext;
    /// <summary>
    /// Reused list that GetEntities fills, so reading the group allocates no new array on each run.
    /// </summary>
    private readonly List<BattleManagerEntity> _buffer =
        new List<BattleManagerEntity>();

    private IGroup<BattleManagerEntity> _restartProxyEs;

    public RestartSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _restartProxyEs = _battleManagerContext
            .GetGroup(BattleManagerMatcher.BtlMgrProxyRestart);
    }

    public void Execute()
    {
        if (_battleManagerContext.isReadyToDeactivate)
        {
            return;
        }

        var stateEntity = _battleManagerContext.btlMgrStateEntity;
        if (!stateEntity.isBtlMgrStateCombat &&
            !stateEntity.isBtlMgrStateDefeat)
        {
            return;
        }

        // The transition's source mirrors the current flag: Combat stays Combat and Defeat gives
        // Defeat.
        var nextState = BattleState.Combat;
        if (stateEntity.isBtlMgrStateCombat)
        {
            nextState = BattleState.Combat;
        }
        else if (stateEntity.isBtlMgrStateDefeat)
        {
            nextState = BattleState.Defeat;
        }

        foreach (var proxyE in _restartProxyEs.GetEntities(_buffer))
        {
            TransitToRestartState(
                stateEntity, nextState,
                new RestartReason(RestartReason.ReasonT.ByFF)
            );

            proxyE.isBtlMgrDestroyed = true;
            // The break limits each run to one proxy, so the state transition is replaced at most
            // once per Execute.
            break;
        }
    }

    private void TransitToRestartState(
        BattleManagerEntity stateEntity, BattleState curState,
        RestartReason reason)
    {
        stateEntity.ReplaceBtlMgrStateTransition(
            curState, BattleState.Restart, 0.0f
        );
    }
}
