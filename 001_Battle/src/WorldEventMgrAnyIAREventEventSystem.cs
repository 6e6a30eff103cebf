/// <summary>
/// Fans out an added WorldEventMgrIAREvent component to all listeners registered in the world
/// context. Collection happens on component add, Filter discards entities that lost the component
/// before execution, and Execute passes each surviving entity with its Value to every listener held
/// by every member of the listener group.
/// </summary>
public sealed class WorldEventMgrAnyIAREventEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyIAREventListener> _listenerBuffer;

    public WorldEventMgrAnyIAREventEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyIAREventListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyIAREventListener>();
    }

    /// <summary>
    /// Only an add of WorldEventMgrIAREvent fills the collector; removing the component triggers
    /// nothing.
    /// </summary>
    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrIAREvent)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrIAREvent;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrIAREvent;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Reused per listener entity; clearing first keeps each entity's listeners from
                // mixing with the last one's.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyIAREventListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyIAREvent(e, c.Value);
                }
            }
        }
    }
}
