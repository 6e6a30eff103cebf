/// <summary>
/// Announces each added WorldHeroRecordConnDayCount component to all listeners held by entities in
/// the WorldHeroRecordAnyConnDayCountListener group. Execute pairs every collected entity with
/// every listener entity and calls each listener on that entity with the changed entity and the
/// day-count Value, one changed entity at a time.
/// </summary>
public sealed class WorldHeroRecordAnyConnDayCountEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroRecordAnyConnDayCountListener> _listenerBuffer;

    public WorldHeroRecordAnyConnDayCountEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        // Listener entities are found through this group, not through the changed entity. That is
        // why Filter below does not ask for a listener component.
        _listeners = context.GetGroup(WorldMatcher.WorldHeroRecordAnyConnDayCountListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroRecordAnyConnDayCountListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroRecordConnDayCount));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroRecordConnDayCount;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroRecordConnDayCount;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The buffer holds a copy, so listeners added to this entity during a callback
                // wait for the next event instead of joining the current loop.
                _listenerBuffer.AddRange(entity.worldHeroRecordAnyConnDayCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroRecordAnyConnDayCount(e, component.Value);
                }
            }
        }
    }
}
