/// <summary>
/// Notifies only listeners attached to the same entity when its WorldFriendFriend component is
/// added. Filter requires both that component and a WorldFriendFriendListener component, so an
/// entity without listeners is skipped. Execute passes the entity and the component's Value to each
/// listener in the entity's own list.
/// </summary>
public sealed class WorldFriendFriendEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldFriendFriendListener> _listenerBuffer;

    public WorldFriendFriendEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldFriendFriendListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldFriendFriend)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldFriendFriend && entity.hasWorldFriendFriendListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldFriendFriend;
            // The list is copied so a listener that unregisters itself during the callback does
            // not break the loop.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldFriendFriendListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldFriendFriend(e, c.Value);
            }
        }
    }
}
