/*
 * Tells every registered listener when a battle manager entity is flagged
 * BtlMgrEventMainBattleRestarted. The flag carries no data, so listeners receive only the entity.
 * Filter skips entities whose flag was cleared before the system ran, and each remaining entity is
 * sent to all listeners on every listener entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BtlMgrEventAnyMainBattleRestartedEventSystem : ReactiveSystem<BattleManagerEntity> {

    readonly IGroup<BattleManagerEntity> _listeners;
    readonly List<BattleManagerEntity> _entityBuffer;
    readonly List<IBtlMgrEventAnyMainBattleRestartedListener> _listenerBuffer;

    public BtlMgrEventAnyMainBattleRestartedEventSystem(IContext<BattleManagerEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleManagerMatcher.BtlMgrEventAnyMainBattleRestartedListener);
        _entityBuffer = new List<BattleManagerEntity>();
        _listenerBuffer = new List<IBtlMgrEventAnyMainBattleRestartedListener>();
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrEventMainBattleRestarted.Added());
    }

    protected override bool Filter(BattleManagerEntity entity) {
        // The flag is read when the system runs, so an entity that is flagged and then unflagged
        // before then raises no callback.
        return entity.isBtlMgrEventMainBattleRestarted;
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.btlMgrEventAnyMainBattleRestartedListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBtlMgrEventAnyMainBattleRestarted(e);
                }
            }
        }
    }
}
