/// <summary>
/// Broadcasts a change of the WorldEventMgrEventBoardEventID component to every listener registered
/// anywhere in the world context, not only to listeners on the changed entity. The collector
/// gathers entities when that component is added. Filter drops any entity that has lost the
/// component by the time the system runs. Execute then calls every listener on every entity in the
/// listener group, passing the changed entity and its Value.
/// </summary>
public sealed class WorldEventMgrAnyEventBoardEventIDEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    /// <summary>
    /// Reused snapshot of the listener group, so iteration is not disturbed if group membership
    /// changes during callbacks.
    /// </summary>
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyEventBoardEventIDListener> _listenerBuffer;

    public WorldEventMgrAnyEventBoardEventIDEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyEventBoardEventIDListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyEventBoardEventIDListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrEventBoardEventID)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrEventBoardEventID;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrEventBoardEventID;
            // GetEntities refills _entityBuffer from the live group for each triggered entity, so
            // a listener entity added by one callback is already notified for the next triggered
            // entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Copying the listener list before calling means a callback that edits this
                // listener component cannot break the loop below.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyEventBoardEventIDListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyEventBoardEventID(e, c.Value);
                }
            }
        }
    }
}
