/// <summary>
/// Passes each added WorldHeroGrowthUILevel component to the listeners on every entity in the
/// WorldHeroGrowthAnyUILevelListener group. For each entity collected since the last run, every
/// listener on each listener entity is called with the changed entity and the component's Value.
/// </summary>
public sealed class WorldHeroGrowthAnyUILevelEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroGrowthAnyUILevelListener> _listenerBuffer;

    public WorldHeroGrowthAnyUILevelEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroGrowthAnyUILevelListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroGrowthAnyUILevelListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroGrowthUILevel));
    }

    protected override bool Filter(WorldEntity entity) {
        // The component is checked again at Execute time. An entity that lost it after being
        // collected sends nothing.
        return entity.hasWorldHeroGrowthUILevel;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroGrowthUILevel;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroGrowthAnyUILevelListener.value);
                foreach (var listener in _listenerBuffer) {
                    // The first argument is the changed entity e, not the listener entity from the
                    // outer loop. A listener therefore learns which entity's UI level changed.
                    listener.OnWorldHeroGrowthAnyUILevel(e, component.Value);
                }
            }
        }
    }
}
