/// <summary>
/// Broadcasts each added WorldHeroSlotExpandCount component to every listener on any entity in the
/// WorldHeroAnySlotExpandCountListener group, not only to listeners on the changed entity. Execute
/// goes through each changed entity, then each listener entity, then that entity's listeners, and
/// passes the changed entity and its Value.
/// </summary>
public sealed class WorldHeroAnySlotExpandCountEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroAnySlotExpandCountListener> _listenerBuffer;

    public WorldHeroAnySlotExpandCountEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        // The group is fetched once. Entitas keeps its membership current as listener components
        // are added or removed, so listeners registered after construction still receive events.
        _listeners = context.GetGroup(WorldMatcher.WorldHeroAnySlotExpandCountListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroAnySlotExpandCountListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroSlotExpandCount));
    }

    protected override bool Filter(WorldEntity entity) {
        // Only the value component is checked again, because the listeners sit on other entities.
        return entity.hasWorldHeroSlotExpandCount;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroSlotExpandCount;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroAnySlotExpandCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroAnySlotExpandCount(e, component.Value);
                }
            }
        }
    }
}
