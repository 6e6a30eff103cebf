/*
 * Announces the Tuto1Unit event to every registered listener when a battle manager entity gains
 * the BtlMgrEventTuto1Unit component, passing the entity with the component's UnitEid and TutoIdx.
 * Filter checks the triggering entities again, and each one is then delivered to all listeners on
 * every entity in the listener group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BtlMgrEventAnyTuto1UnitEventSystem : ReactiveSystem<BattleManagerEntity> {

    readonly IGroup<BattleManagerEntity> _listeners;
    readonly List<BattleManagerEntity> _entityBuffer;
    readonly List<IBtlMgrEventAnyTuto1UnitListener> _listenerBuffer;

    public BtlMgrEventAnyTuto1UnitEventSystem(IContext<BattleManagerEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleManagerMatcher.BtlMgrEventAnyTuto1UnitListener);
        _entityBuffer = new List<BattleManagerEntity>();
        _listenerBuffer = new List<IBtlMgrEventAnyTuto1UnitListener>();
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrEventTuto1Unit.Added());
    }

    protected override bool Filter(BattleManagerEntity entity) {
        return entity.hasBtlMgrEventTuto1Unit;
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        foreach (var e in entities) {
            var component = e.btlMgrEventTuto1Unit;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.btlMgrEventAnyTuto1UnitListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Within a listener entity, listeners are called in the order of its list, and
                    // listener entities are visited in the order GetEntities returns them.
                    listener.OnBtlMgrEventAnyTuto1Unit(e, component.UnitEid, component.TutoIdx);
                }
            }
        }
    }
}
