/// <summary>
/// Forwards an added WorldEventMgrLoginEventToday component to all listeners registered in the
/// world context. Entities enter the collector when the component is added and pass Filter only if
/// they still have it. Execute calls each listener of each entity in the listener group, handing
/// over the triggered entity and the component's Value.
/// </summary>
public sealed class WorldEventMgrAnyLoginEventTodayEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyLoginEventTodayListener> _listenerBuffer;

    public WorldEventMgrAnyLoginEventTodayEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        // The group covers every entity with a WorldEventMgrAnyLoginEventTodayListener component,
        // independent of which entity triggers the event.
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyLoginEventTodayListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyLoginEventTodayListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrLoginEventToday)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrLoginEventToday;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrLoginEventToday;
            // The group is re-read for each triggered entity, so listener entities added during
            // earlier callbacks in this Execute are included.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyLoginEventTodayListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyLoginEventToday(e, c.Value);
                }
            }
        }
    }
}
