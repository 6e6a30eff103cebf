/*
 * Passes the Value of a newly added WorldUIStatADDod component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatADDodEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADDodListener> _listenerBuffer;

    public WorldUIStatADDodEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADDodListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADDod.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatADDod && entity.hasWorldUIStatADDodListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADDod;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop.
            _listenerBuffer.AddRange(e.worldUIStatADDodListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADDod(e, component.Value);
            }
        }
    }
}
