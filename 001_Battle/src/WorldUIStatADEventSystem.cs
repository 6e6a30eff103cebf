/*
 * Passes the Value of a newly added WorldUIStatAD component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatADEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADListener> _listenerBuffer;

    public WorldUIStatADEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatAD.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatAD && entity.hasWorldUIStatADListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatAD;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop.
            _listenerBuffer.AddRange(e.worldUIStatADListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatAD(e, component.Value);
            }
        }
    }
}
