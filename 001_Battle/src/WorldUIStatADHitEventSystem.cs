/*
 * Passes the Value of a newly added WorldUIStatADHit component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatADHitEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADHitListener> _listenerBuffer;

    public WorldUIStatADHitEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADHitListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADHit.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatADHit && entity.hasWorldUIStatADHitListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADHit;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop.
            _listenerBuffer.AddRange(e.worldUIStatADHitListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADHit(e, component.Value);
            }
        }
    }
}
