/// <summary>
/// Sends each added WorldHeroGrowthExpStacked component to every listener registered on any entity
/// of the WorldHeroGrowthAnyExpStackedListener group. Execute takes the collected entities one by
/// one, reads the component once, and delivers the changed entity with that Value to each listener
/// on each listener entity.
/// </summary>
public sealed class WorldHeroGrowthAnyExpStackedEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroGrowthAnyExpStackedListener> _listenerBuffer;

    public WorldHeroGrowthAnyExpStackedEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroGrowthAnyExpStackedListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroGrowthAnyExpStackedListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        // The trigger reacts only when the component is added. Removing it produces no event.
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroGrowthExpStacked));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroGrowthExpStacked;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per changed entity, so all listeners for that entity
            // receive the same Value.
            var component = e.worldHeroGrowthExpStacked;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroGrowthAnyExpStackedListener.value);
                // A listener entity with an empty list adds nothing to the buffer, so it is
                // skipped without a call.
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroGrowthAnyExpStacked(e, component.Value);
                }
            }
        }
    }
}
