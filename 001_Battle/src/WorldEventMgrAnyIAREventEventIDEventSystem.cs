/// <summary>
/// Delivers an added WorldEventMgrIAREventEventID component to every listener registered in the
/// world context, whichever entity holds it. Entities collected on component add are kept only if
/// they still have the component. Execute calls each listener of each group member with the changed
/// entity and the component's Value, one triggered entity at a time.
/// </summary>
public sealed class WorldEventMgrAnyIAREventEventIDEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyIAREventEventIDListener> _listenerBuffer;

    /// <summary>
    /// The group is fetched once; Entitas keeps it updated, so listener entities created later are
    /// still reached.
    /// </summary>
    public WorldEventMgrAnyIAREventEventIDEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyIAREventEventIDListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyIAREventEventIDListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrIAREventEventID)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrIAREventEventID;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrIAREventEventID;
            // The group snapshot is retaken per triggered entity, so an empty group simply
            // produces no calls for that entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The listener list is copied first so a callback may add or remove listeners
                // without invalidating this enumeration.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyIAREventEventIDListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyIAREventEventID(e, c.Value);
                }
            }
        }
    }
}
