/// <summary>
/// Tells listeners attached to an entity when its WorldGearPoint component is added. The collector
/// gathers entities on add. Filter passes only those still holding both the component and a
/// WorldGearPointListener. Execute calls each listener in the entity's own list with the entity and
/// the component's Value.
/// </summary>
public sealed class WorldGearPointEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldGearPointListener> _listenerBuffer;

    public WorldGearPointEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldGearPointListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGearPoint)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGearPoint && entity.hasWorldGearPointListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGearPoint;
            // Cleared per entity since one buffer serves the whole Execute; copying lets listeners
            // unregister during the callback.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldGearPointListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldGearPoint(e, c.Value);
            }
        }
    }
}
