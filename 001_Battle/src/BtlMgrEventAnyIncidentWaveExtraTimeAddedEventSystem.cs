/*
 * Notifies every registered listener when a battle manager entity gains the
 * BtlMgrEventIncidentWaveExtraTimeAdded component. Entitas gathers the triggering entities, Filter
 * drops any that lost the component before the system runs, and Execute passes each entity and its
 * Value to the listeners held on separate listener entities.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BtlMgrEventAnyIncidentWaveExtraTimeAddedEventSystem : ReactiveSystem<BattleManagerEntity> {

    readonly IGroup<BattleManagerEntity> _listeners;
    readonly List<BattleManagerEntity> _entityBuffer;
    readonly List<IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener> _listenerBuffer;

    public BtlMgrEventAnyIncidentWaveExtraTimeAddedEventSystem(IContext<BattleManagerEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleManagerMatcher.BtlMgrEventAnyIncidentWaveExtraTimeAddedListener);
        _entityBuffer = new List<BattleManagerEntity>();
        _listenerBuffer = new List<IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener>();
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrEventIncidentWaveExtraTimeAdded.Added());
    }

    protected override bool Filter(BattleManagerEntity entity) {
        return entity.hasBtlMgrEventIncidentWaveExtraTimeAdded;
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        foreach (var e in entities) {
            var component = e.btlMgrEventIncidentWaveExtraTimeAdded;
            // GetEntities refills the reused _entityBuffer with the group's current members. For
            // example, two triggering entities and three listener entities holding one listener
            // each give six calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the list lets a callback unregister itself without breaking the loop
                // below.
                _listenerBuffer.AddRange(listenerEntity.btlMgrEventAnyIncidentWaveExtraTimeAddedListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBtlMgrEventAnyIncidentWaveExtraTimeAdded(e, component.Value);
                }
            }
        }
    }
}
