/*
 * Notifies an entity's own WorldSocialPlayerInfoListener list when the WorldSocialPlayerInfo
 * component is added to it, calling each listener with the entity and the component's Value.
 */
using Entitas;

public sealed class WorldSocialPlayerInfoEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldSocialPlayerInfoListener> _listenerBuffer;

    public WorldSocialPlayerInfoEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldSocialPlayerInfoListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldSocialPlayerInfo.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Checked again when Execute runs, so entities that lost the component or their listeners
        // after being collected are skipped.
        return entity.hasWorldSocialPlayerInfo && entity.hasWorldSocialPlayerInfoListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldSocialPlayerInfo;
            _listenerBuffer.Clear();
            // Iterating a copy lets a callback change the listener list mid-loop.
            _listenerBuffer.AddRange(e.worldSocialPlayerInfoListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldSocialPlayerInfo(e, component.Value);
            }
        }
    }
}
