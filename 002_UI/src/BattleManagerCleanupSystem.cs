/*
 * At cleanup time, destroys every battle-manager entity flagged as destroyed or as a defeated
 * proxy battle, so these entities are gone before the next frame starts.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BattleManagerCleanupSystem : ICleanupSystem {
    IGroup<BattleManagerEntity> _destroyed;
    IGroup<BattleManagerEntity> _proxyBattleDefeated;
    /// <summary>
    /// GetEntities copies the group's members into these reused lists, so destroying an entity
    /// inside the loop does not change the collection being walked.
    /// </summary>
    List<BattleManagerEntity> _destroyedBuffer = new List<BattleManagerEntity>();
    List<BattleManagerEntity> _proxyBattleDefeatedBuffer = new List<BattleManagerEntity>();

    public BattleManagerCleanupSystem(BattleManagerContext battleManagerContext) {
        _destroyed = battleManagerContext.GetGroup(BattleManagerMatcher.BtlMgrDestroyed);
        _proxyBattleDefeated = battleManagerContext.GetGroup(BattleManagerMatcher.BtlMgrProxyBattleDefeated);
    }

    public void Cleanup() {
        foreach (var e in _destroyed.GetEntities(_destroyedBuffer)) {
            e.Destroy();
        }

        foreach (var e in _proxyBattleDefeated.GetEntities(_proxyBattleDefeatedBuffer)) {
            e.Destroy();
        }
    }
}
