/*
 * Broadcasts BattleDeckInFieldUnits changes: each entity that gains the component is sent, with
 * its WorldEids, to every listener on every entity in the in-field any-listener group.
 */
using Entitas;
public sealed class BattleDeckAnyInFieldUnitsEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleDeckAnyInFieldUnitsListener> _listenerBuffer;

    public BattleDeckAnyInFieldUnitsEventSystem(IContext<BattleEntity> context) : base(context) {
        // Membership in this group, kept current by the context, decides which entities' listeners
        // hear the event.
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyInFieldUnitsListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleDeckAnyInFieldUnitsListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleDeckInFieldUnits.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Stale entities that lost the component before Execute are filtered out.
        return entity.hasBattleDeckInFieldUnits;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleDeckInFieldUnits;
            // Every listener entity hears every changed entity; a snapshot is taken per changed
            // entity into the reused buffer.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyInFieldUnitsListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleDeckAnyInFieldUnits(e, component.WorldEids);
                }
            }
        }
    }
}
