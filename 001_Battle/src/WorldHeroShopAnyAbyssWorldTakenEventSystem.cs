/// <summary>
/// Forwards each added WorldHeroShopAbyssWorldTaken component to all listeners on the entities of
/// the WorldHeroShopAnyAbyssWorldTakenListener group. For every entity collected since the last
/// run, Execute reads the component once and hands the changed entity and its Value to each
/// listener on each listener entity.
/// </summary>
public sealed class WorldHeroShopAnyAbyssWorldTakenEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldTakenListener> _listenerBuffer;

    public WorldHeroShopAnyAbyssWorldTakenEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        // The group is fetched in the constructor and kept current by Entitas, so Execute sees
        // listener entities added later without querying the context again.
        _listeners = context.GetGroup(WorldMatcher.WorldHeroShopAnyAbyssWorldTakenListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldTakenListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroShopAbyssWorldTaken));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroShopAbyssWorldTaken;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroShopAbyssWorldTaken;
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The refill happens per listener entity, so the buffer never mixes listeners from
                // two entities. A callback that edits the entity's listener list does not change
                // this loop.
                _listenerBuffer.AddRange(entity.worldHeroShopAnyAbyssWorldTakenListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroShopAnyAbyssWorldTaken(e, component.Value);
                }
            }
        }
    }
}
