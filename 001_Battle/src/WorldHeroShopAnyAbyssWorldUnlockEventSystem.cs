/// <summary>
/// Distributes each added WorldHeroShopAbyssWorldUnlock component to every listener registered on
/// entities in the WorldHeroShopAnyAbyssWorldUnlockListener group. Execute walks the collected
/// entities, then the listener entities, then each one's listeners, and calls them with the changed
/// entity and its unlock Value.
/// </summary>
public sealed class WorldHeroShopAnyAbyssWorldUnlockEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldUnlockListener> _listenerBuffer;

    public WorldHeroShopAnyAbyssWorldUnlockEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldHeroShopAnyAbyssWorldUnlockListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldHeroShopAnyAbyssWorldUnlockListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        // The collector keeps each changed entity only once between runs. Repeated additions
        // before Execute lead to a single round of calls, which carries the Value present at that
        // time.
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldHeroShopAbyssWorldUnlock));
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldHeroShopAbyssWorldUnlock;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldHeroShopAbyssWorldUnlock;
            // _entityBuffer is refilled for every changed entity. It reflects the group as it is
            // at that moment, including any changes made by earlier callbacks.
            foreach (var entity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldHeroShopAnyAbyssWorldUnlockListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldHeroShopAnyAbyssWorldUnlock(e, component.Value);
                }
            }
        }
    }
}
