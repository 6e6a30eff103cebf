/*
 * Broadcasts BattleDeckOutFieldUnits changes: the collector gathers entities that gain the
 * component, Filter drops any that lost it, and Execute passes each one's WorldEids to all
 * listeners on every entity holding the out-field any-listener component.
 */
using Entitas;
public sealed class BattleDeckAnyOutFieldUnitsEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleDeckAnyOutFieldUnitsListener> _listenerBuffer;

    public BattleDeckAnyOutFieldUnitsEventSystem(IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyOutFieldUnitsListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleDeckAnyOutFieldUnitsListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleDeckOutFieldUnits.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleDeckOutFieldUnits;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleDeckOutFieldUnits;
            // With no listener entities the snapshot is empty, so collected events are consumed
            // without any callback.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying first lets a listener unsubscribe during its own callback without
                // invalidating the enumeration.
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyOutFieldUnitsListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners are called per changed entity, so two batched changes produce two
                    // calls per listener.
                    listener.OnBattleDeckAnyOutFieldUnits(e, component.WorldEids);
                }
            }
        }
    }
}
