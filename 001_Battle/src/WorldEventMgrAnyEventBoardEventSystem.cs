/// <summary>
/// Notifies every world-wide listener when an entity receives a WorldEventMgrEventBoard component.
/// The trigger collects entities when the component is added, and Filter keeps only those still
/// holding it when the system runs. Execute fans each kept entity out to every entity in the
/// listener group, then to each listener in that entity's list, passing the entity and the
/// component's Value.
/// </summary>
public sealed class WorldEventMgrAnyEventBoardEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    /// <summary>
    /// Shared across every Execute call and refilled for each triggered entity, so it holds no
    /// state between events.
    /// </summary>
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyEventBoardListener> _listenerBuffer;

    public WorldEventMgrAnyEventBoardEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyEventBoardListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyEventBoardListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrEventBoard)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrEventBoard;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        // Calls are triggered entities × listener entities × listeners each, ordered by triggered
        // entity first; for example 2 × 3 × 2 gives 12 callbacks.
        foreach (var e in entities) {
            var c = e.worldEventMgrEventBoard;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyEventBoardListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyEventBoard(e, c.Value);
                }
            }
        }
    }
}
