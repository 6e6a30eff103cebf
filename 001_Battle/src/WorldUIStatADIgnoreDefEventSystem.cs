/*
 * Passes the Value of a newly added WorldUIStatADIgnoreDef component to each listener held by the
 * same entity's listener component. Entities without listeners get no callback.
 */
using Entitas;

public sealed class WorldUIStatADIgnoreDefEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADIgnoreDefListener> _listenerBuffer;

    public WorldUIStatADIgnoreDefEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADIgnoreDefListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADIgnoreDef.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Rechecked at execution so entities changed after collection, or lacking listeners, are
        // skipped.
        return entity.hasWorldUIStatADIgnoreDef && entity.hasWorldUIStatADIgnoreDefListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADIgnoreDef;
            _listenerBuffer.Clear();
            // Iterating this copy lets a callback add or remove listeners without disturbing the
            // loop.
            _listenerBuffer.AddRange(e.worldUIStatADIgnoreDefListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADIgnoreDef(e, component.Value);
            }
        }
    }
}
