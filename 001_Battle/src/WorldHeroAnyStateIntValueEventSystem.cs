/// <summary>
/// Relays each added WorldHeroStateIntValue component to every listener on every entity that
/// carries a WorldHeroAnyStateIntValueListener component. The changed entity and its int Value go
/// to each listener, grouped by listener entity, for each entity collected since the last run.
/// </summary>
public sealed class WorldHeroAnyStateIntValueEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroAnyStateIntValueListener> _listenerBuffer;

    public WorldHeroAnyStateIntValueEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroAnyStateIntValueListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroAnyStateIntValueListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        // The collector holds each entity only once until Execute runs. Several changes between
        // runs give one call, and it carries the Value read at Execute time.
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroStateIntValue));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroStateIntValue;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroStateIntValue;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                // This list is cleared for each listener entity. Otherwise the previous listener
                // entity's listeners would be called again.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroAnyStateIntValueListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroAnyStateIntValue(e, component.Value);
                }
            }
        }
    }
}
