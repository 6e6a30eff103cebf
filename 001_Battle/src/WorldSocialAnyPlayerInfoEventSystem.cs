/*
 * Broadcasts each addition of the WorldSocialPlayerInfo component to every entity in the
 * WorldSocialAnyPlayerInfoListener group. The changed entity needs no listener of its own, and
 * each callback gets that entity and the component's Value.
 */
using Entitas;

public sealed class WorldSocialAnyPlayerInfoEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldSocialAnyPlayerInfoListener> _listenerBuffer;

    public WorldSocialAnyPlayerInfoEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldSocialAnyPlayerInfoListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldSocialAnyPlayerInfoListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldSocialPlayerInfo.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldSocialPlayerInfo;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldSocialPlayerInfo;
            // The listener group is re-read for every changed entity. For example, 2 changed
            // entities and 3 listener entities holding 2 listeners each make 12 callbacks.
            var listeners = _listeners.GetEntities(_entityBuffer);
            foreach (var listenerEntity in listeners) {
                _listenerBuffer.Clear();
                // Callbacks run over this copy, so one may add or remove listeners without
                // breaking the loop.
                _listenerBuffer.AddRange(listenerEntity.worldSocialAnyPlayerInfoListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldSocialAnyPlayerInfo(e, component.Value);
                }
            }
        }
    }
}
