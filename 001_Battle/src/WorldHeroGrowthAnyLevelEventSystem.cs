/// <summary>
/// Delivers each added WorldHeroGrowthLevel component to all listeners on all entities holding a
/// WorldHeroGrowthAnyLevelListener component. Execute loops over changed entities, then over
/// listener entities, then over each one's listeners, passing the changed entity and its level
/// Value.
/// </summary>
public sealed class WorldHeroGrowthAnyLevelEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    /// <summary>
    /// This buffer is reused across all Execute calls, so no list is allocated per event. Its
    /// contents hold only the listener entity currently being served.
    /// </summary>
    readonly System.Collections.Generic.List<IWorldHeroGrowthAnyLevelListener> _listenerBuffer;

    public WorldHeroGrowthAnyLevelEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroGrowthAnyLevelListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroGrowthAnyLevelListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroGrowthLevel));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroGrowthLevel;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroGrowthLevel;
            // If the group is empty, this loop does nothing: a level change with no listener
            // entities reaches no one.
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroGrowthAnyLevelListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroGrowthAnyLevel(e, component.Value);
                }
            }
        }
    }
}
