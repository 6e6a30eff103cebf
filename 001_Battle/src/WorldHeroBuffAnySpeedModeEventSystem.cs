/// <summary>
/// Notifies every listener on any entity in the WorldHeroBuffAnySpeedModeListener group when an
/// entity gains a WorldHeroBuffSpeedMode component. Each changed entity is paired with each
/// listener entity, and every listener in that entity's list receives the changed entity and the
/// mode Value.
/// </summary>
public sealed class WorldHeroBuffAnySpeedModeEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroBuffAnySpeedModeListener> _listenerBuffer;

    public WorldHeroBuffAnySpeedModeEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroBuffAnySpeedModeListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroBuffAnySpeedModeListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroBuffSpeedMode));
    }

    protected override bool Filter(WorldEntity entity) {
        // The component may have been removed between collection and Execute. Such entities are
        // dropped from the batch, and no listener hears about them.
        return entity.hasWorldHeroBuffSpeedMode;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroBuffSpeedMode;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listeners are copied into _listenerBuffer first. A listener can then add or
                // remove listeners on its own entity during the callback without changing the list
                // being looped over.
                _listenerBuffer.AddRange(entity.worldHeroBuffAnySpeedModeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroBuffAnySpeedMode(e, component.Value);
                }
            }
        }
    }
}
