/*
 * Passes the Value of a newly added WorldUIStatADDmgReduce component to each listener held by the
 * same entity's listener component. Entities without listeners get no callback.
 */
using Entitas;

public sealed class WorldUIStatADDmgReduceEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADDmgReduceListener> _listenerBuffer;

    public WorldUIStatADDmgReduceEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADDmgReduceListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADDmgReduce.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Rechecked at execution so entities changed after collection, or lacking listeners, are
        // skipped.
        return entity.hasWorldUIStatADDmgReduce && entity.hasWorldUIStatADDmgReduceListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADDmgReduce;
            _listenerBuffer.Clear();
            // Iterating this copy lets a callback add or remove listeners without disturbing the
            // loop.
            _listenerBuffer.AddRange(e.worldUIStatADDmgReduceListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADDmgReduce(e, component.Value);
            }
        }
    }
}
