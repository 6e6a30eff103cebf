/*
 * Passes the Value of a newly added WorldUIStatAPDmgReduce component to each listener held by the
 * same entity's listener component. Entities without listeners get no callback.
 */
using Entitas;

public sealed class WorldUIStatAPDmgReduceEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatAPDmgReduceListener> _listenerBuffer;

    public WorldUIStatAPDmgReduceEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatAPDmgReduceListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatAPDmgReduce.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Rechecked at execution so entities changed after collection, or lacking listeners, are
        // skipped.
        return entity.hasWorldUIStatAPDmgReduce && entity.hasWorldUIStatAPDmgReduceListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatAPDmgReduce;
            _listenerBuffer.Clear();
            // Iterating this copy lets a callback add or remove listeners without disturbing the
            // loop.
            _listenerBuffer.AddRange(e.worldUIStatAPDmgReduceListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatAPDmgReduce(e, component.Value);
            }
        }
    }
}
