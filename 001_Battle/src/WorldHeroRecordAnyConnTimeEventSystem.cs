/// <summary>
/// Reports each added WorldHeroRecordConnTime component to every listener on any entity with a
/// WorldHeroRecordAnyConnTimeListener component. Execute reads the component from each collected
/// entity and calls each listener of each listener entity with that entity and its Value, nested in
/// that order.
/// </summary>
public sealed class WorldHeroRecordAnyConnTimeEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroRecordAnyConnTimeListener> _listenerBuffer;

    public WorldHeroRecordAnyConnTimeEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroRecordAnyConnTimeListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroRecordAnyConnTimeListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroRecordConnTime));
    }

    protected override bool Filter(WorldEntity entity) {
        // This check runs at Execute time. An entity whose component was removed after the trigger
        // is left out, even though it was collected.
        return entity.hasWorldHeroRecordConnTime;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroRecordConnTime;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroRecordAnyConnTimeListener.value);
                // With one changed entity and one listener entity holding three listeners, this
                // runs three times, once per listener in list order.
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroRecordAnyConnTime(e, component.Value);
                }
            }
        }
    }
}
