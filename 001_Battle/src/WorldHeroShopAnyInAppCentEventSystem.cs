/// <summary>
/// Sends each added WorldHeroShopInAppCent component to all listeners held by any entity in the
/// WorldHeroShopAnyInAppCentListener group. For each collected entity, Execute reads the component
/// and calls each listener on every listener entity with the changed entity and the cent Value.
/// </summary>
public sealed class WorldHeroShopAnyInAppCentEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroShopAnyInAppCentListener> _listenerBuffer;

    public WorldHeroShopAnyInAppCentEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroShopAnyInAppCentListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroShopAnyInAppCentListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroShopInAppCent));
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that no longer have the component by Execute time are dropped here. The read of
        // worldHeroShopInAppCent below then always finds one.
        return entity.hasWorldHeroShopInAppCent;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroShopInAppCent;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroShopAnyInAppCentListener.value);
                foreach (var listener in _listenerBuffer) {
                    // For example, two listener entities with one and two listeners give three
                    // calls for each changed entity. Each call receives the same e and Value.
                    listener.OnWorldHeroShopAnyInAppCent(e, component.Value);
                }
            }
        }
    }
}
