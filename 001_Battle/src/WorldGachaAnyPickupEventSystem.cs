/// <summary>
/// Broadcasts an added WorldGachaPickup component to all listeners registered in the world context.
/// Entities are collected when the component is added, and Filter drops those that no longer hold
/// it. Execute hands each entity and the component's UnitID to every listener on every member of
/// the listener group.
/// </summary>
public sealed class WorldGachaAnyPickupEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldGachaAnyPickupListener> _listenerBuffer;

    public WorldGachaAnyPickupEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldGachaAnyPickupListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldGachaAnyPickupListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGachaPickup)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGachaPickup;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGachaPickup;
            // Each triggered entity reaches the whole group; three pickups and two listener
            // entities with one listener each give six calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Refilled from a copy so listener changes made inside a callback do not disturb
                // the iteration.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldGachaAnyPickupListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldGachaAnyPickup(e, c.UnitID);
                }
            }
        }
    }
}
