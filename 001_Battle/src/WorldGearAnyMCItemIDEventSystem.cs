/// <summary>
/// Broadcasts an added WorldGearMCItemID component to every listener registered in the world
/// context. Entities are collected on add and dropped by Filter if the component is gone. Execute
/// calls each listener of each listener-group member with the entity and Value. The same add also
/// triggers WorldGearMCItemIDEventSystem, which serves only listeners on the changed entity.
/// </summary>
public sealed class WorldGearAnyMCItemIDEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldGearAnyMCItemIDListener> _listenerBuffer;

    public WorldGearAnyMCItemIDEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldGearAnyMCItemIDListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldGearAnyMCItemIDListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGearMCItemID)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGearMCItemID;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGearMCItemID;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The buffer is cleared and refilled for each listener entity, so only that
                // entity's listeners are called here.
                _listenerBuffer.AddRange(listenerEntity.worldGearAnyMCItemIDListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldGearAnyMCItemID(e, c.Value);
                }
            }
        }
    }
}
