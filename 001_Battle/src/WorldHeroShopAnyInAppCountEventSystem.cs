/// <summary>
/// Broadcasts each added WorldHeroShopInAppCount component to the listeners on every entity of the
/// WorldHeroShopAnyInAppCountListener group. Execute runs through the collected entities, then
/// through the listener entities, then through their copied listener lists, and passes the changed
/// entity with its count Value.
/// </summary>
public sealed class WorldHeroShopAnyInAppCountEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroShopAnyInAppCountListener> _listenerBuffer;

    public WorldHeroShopAnyInAppCountEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroShopAnyInAppCountListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroShopAnyInAppCountListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        // The trigger listens only for additions of this component. Removing it from an entity
        // sends no notification.
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroShopInAppCount));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroShopInAppCount;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroShopInAppCount;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listeners are copied before the calls, so a listener that removes itself
                // during the callback is still reached in this pass but not in later events.
                _listenerBuffer.AddRange(entity.worldHeroShopAnyInAppCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroShopAnyInAppCount(e, component.Value);
                }
            }
        }
    }
}
