/// <summary>
/// Sends an added WorldEventMgrIAREventToday component to every registered world-wide listener.
/// Entities are collected when the component is added and dropped by Filter if it is gone when the
/// system runs. Execute then loops over the listener group, invoking
/// OnWorldEventMgrAnyIAREventToday with the changed entity and Value for each listener of each
/// member.
/// </summary>
public sealed class WorldEventMgrAnyIAREventTodayEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    /// <summary>
    /// One buffer shared by all listener entities and all calls, refilled before each use.
    /// </summary>
    readonly System.Collections.Generic.List<IWorldEventMgrAnyIAREventTodayListener> _listenerBuffer;

    public WorldEventMgrAnyIAREventTodayEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyIAREventTodayListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyIAREventTodayListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrIAREventToday)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrIAREventToday;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrIAREventToday;
            // With two triggered entities and one listener entity holding three listeners, this
            // loop body runs twice and makes six calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyIAREventTodayListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyIAREventToday(e, c.Value);
                }
            }
        }
    }
}
