/// <summary>
/// Reports an added WorldEventMgrLoginEvent component to every listener registered across the world
/// context. The collector gathers entities on add. Filter keeps only those still holding the
/// component. Execute delivers each one, with its Value, to every listener on every entity in the
/// listener group, in group order and then list order.
/// </summary>
public sealed class WorldEventMgrAnyLoginEventEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldEventMgrAnyLoginEventListener> _listenerBuffer;

    public WorldEventMgrAnyLoginEventEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyLoginEventListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldEventMgrAnyLoginEventListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldEventMgrLoginEvent)
        );
    }

    /// <summary>
    /// Entities stripped of the component after being collected fail this check and are not
    /// reported.
    /// </summary>
    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldEventMgrLoginEvent;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldEventMgrLoginEvent;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // A copy is taken because a listener may change this list while being called.
                _listenerBuffer.AddRange(listenerEntity.worldEventMgrAnyLoginEventListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldEventMgrAnyLoginEvent(e, c.Value);
                }
            }
        }
    }
}
