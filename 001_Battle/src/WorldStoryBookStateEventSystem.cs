/*
 * Notifies an entity's own WorldStoryBookStateListener list when the WorldStoryBookState component
 * is added to it, handing each listener the entity and the component's Value.
 */
using Entitas;

public sealed class WorldStoryBookStateEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldStoryBookStateListener> _listenerBuffer;

    public WorldStoryBookStateEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldStoryBookStateListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldStoryBookState.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Checked again at execution time: an entity collected earlier may since have lost the
        // state or its listeners, and is then skipped.
        return entity.hasWorldStoryBookState && entity.hasWorldStoryBookStateListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldStoryBookState;
            _listenerBuffer.Clear();
            // Looping over a copy lets a callback change the listener list mid-loop.
            _listenerBuffer.AddRange(e.worldStoryBookStateListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldStoryBookState(e, component.Value);
            }
        }
    }
}
