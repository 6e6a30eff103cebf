/*
 * Applies at most one queued tutorial pause or resume request per frame to the battle manager's
 * pause flags. Requests outside combat are discarded. A pause while unpaused highlights the given
 * unit, and a resume while paused removes the highlight. Applied requests are flagged destroyed,
 * while any other request stays queued.
 */
using System.Collections.Generic;
using Entitas;

public class PauseByBattleTutoSystem : IExecuteSystem
{
    readonly BattleManagerContext _battleManagerContext;
    readonly BattleContext _battleContext;
    IGroup<BattleManagerEntity> _pauseProxyEs;


    /// <summary>
    /// Reused snapshot of the group, so flagging requests during the loop does not disturb
    /// iteration.
    /// </summary>
    readonly List<BattleManagerEntity> _buffer = new List<BattleManagerEntity>();


    public PauseByBattleTutoSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);

        _pauseProxyEs = _battleManagerContext.GetGroup(BattleManagerMatcher.BtlMgrProxyPauseByBattleTuto);
    }

    public void Execute()
    {
        if (_battleManagerContext.isReadyToDeactivate) return;

        foreach (var pe in _pauseProxyEs.GetEntities(_buffer))
        {
            if (pe.isBtlMgrDestroyed) continue;

            if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat)
            {
                pe.isBtlMgrDestroyed = true;
                continue;
            }

            BattleEntity be = _battleContext.GetEntityWithId(pe.btlMgrProxyPauseByBattleTuto.UnitEid);
            if (!_battleManagerContext.isBtlMgrPaused && pe.btlMgrProxyPauseByBattleTuto.Pause)
            {
                be.isBattleUnitHighlightWhenPaused = true;

                _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
                // Paused flips from false to true, and Unpaused is always set to its opposite,
                // keeping the two complementary.
                _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;

                pe.isBtlMgrDestroyed = true;
                // Returning after one applied request leaves any others for the next Execute.
                return;
            }
            else if (_battleManagerContext.isBtlMgrPaused && !pe.btlMgrProxyPauseByBattleTuto.Pause)
            {
                be.isBattleUnitHighlightWhenPaused = false;

                _battleManagerContext.isBtlMgrPaused = !_battleManagerContext.isBtlMgrPaused;
                _battleManagerContext.isBtlMgrUnpaused = !_battleManagerContext.isBtlMgrPaused;

                pe.isBtlMgrDestroyed = true;
                return;
            }
        }
    }
}
