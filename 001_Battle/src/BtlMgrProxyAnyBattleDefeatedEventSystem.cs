/*
 * Reports a battle defeat to every registered listener whenever a battle manager entity gains the
 * BtlMgrProxyBattleDefeated component. Each triggering entity that still holds the component is
 * passed, with its BattleName and DefeatType, to every listener on every listener entity. Both
 * buffers are reused, so the lists are not recreated on each run.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BtlMgrProxyAnyBattleDefeatedEventSystem : ReactiveSystem<BattleManagerEntity> {

    readonly IGroup<BattleManagerEntity> _listeners;
    readonly List<BattleManagerEntity> _entityBuffer;
    readonly List<IBtlMgrProxyAnyBattleDefeatedListener> _listenerBuffer;

    public BtlMgrProxyAnyBattleDefeatedEventSystem(IContext<BattleManagerEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleManagerMatcher.BtlMgrProxyAnyBattleDefeatedListener);
        _entityBuffer = new List<BattleManagerEntity>();
        _listenerBuffer = new List<IBtlMgrProxyAnyBattleDefeatedListener>();
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrProxyBattleDefeated.Added());
    }

    protected override bool Filter(BattleManagerEntity entity) {
        return entity.hasBtlMgrProxyBattleDefeated;
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        foreach (var e in entities) {
            var component = e.btlMgrProxyBattleDefeated;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Clearing first matters because the buffer is shared by all listener entities.
                // Without it, an earlier entity's listeners would be called again.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.btlMgrProxyAnyBattleDefeatedListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBtlMgrProxyAnyBattleDefeated(e, component.BattleName, component.DefeatType);
                }
            }
        }
    }
}
