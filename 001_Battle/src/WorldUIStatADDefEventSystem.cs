/*
 * Passes the Value of a newly added WorldUIStatADDef component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatADDefEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADDefListener> _listenerBuffer;

    public WorldUIStatADDefEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADDefListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADDef.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatADDef && entity.hasWorldUIStatADDefListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADDef;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop.
            _listenerBuffer.AddRange(e.worldUIStatADDefListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADDef(e, component.Value);
            }
        }
    }
}
