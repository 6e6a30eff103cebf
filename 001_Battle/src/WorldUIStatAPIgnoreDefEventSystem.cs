/*
 * Passes the Value of a newly added WorldUIStatAPIgnoreDef component to each listener held by the
 * same entity's listener component. Entities without listeners get no callback.
 */
using Entitas;

public sealed class WorldUIStatAPIgnoreDefEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatAPIgnoreDefListener> _listenerBuffer;

    public WorldUIStatAPIgnoreDefEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatAPIgnoreDefListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatAPIgnoreDef.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Rechecked at execution so entities changed after collection, or lacking listeners, are
        // skipped.
        return entity.hasWorldUIStatAPIgnoreDef && entity.hasWorldUIStatAPIgnoreDefListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatAPIgnoreDef;
            _listenerBuffer.Clear();
            // Iterating this copy lets a callback add or remove listeners without disturbing the
            // loop.
            _listenerBuffer.AddRange(e.worldUIStatAPIgnoreDefListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatAPIgnoreDef(e, component.Value);
            }
        }
    }
}
