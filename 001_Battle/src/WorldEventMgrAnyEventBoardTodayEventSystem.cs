/// <summary>
/// Relays an added WorldEventMgrEventBoardToday component to all registered listeners in the world
/// context. The collector records entities when the component is added. Filter rejects any that no
/// longer carry it. For each remaining entity, Execute walks the whole listener group and invokes
/// each IWorldEventMgrAnyEventBoardTodayListener with that entity and the component's Value.
/// </summary>
public sealed class WorldEventMgrAnyEventBoardTodayEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyEventBoardTodayListener> _listenerBuffer;

    public WorldEventMgrAnyEventBoardTodayEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyEventBoardTodayListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyEventBoardTodayListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrEventBoardToday)
        );
    }

    /// <summary>
    /// The component can be removed between collection and execution; such an entity is skipped
    /// with no callback at all.
    /// </summary>
    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrEventBoardToday;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrEventBoardToday;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The buffer is cleared for each listener entity so listeners from the previous
                // entity are not called twice.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyEventBoardTodayListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyEventBoardToday(e, c.Value);
                }
            }
        }
    }
}
