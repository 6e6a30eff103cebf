/*
 * Passes the Value of a newly added WorldUIStatADAmp component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatADAmpEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADAmpListener> _listenerBuffer;

    public WorldUIStatADAmpEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADAmpListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADAmp.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatADAmp && entity.hasWorldUIStatADAmpListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADAmp;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop.
            _listenerBuffer.AddRange(e.worldUIStatADAmpListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADAmp(e, component.Value);
            }
        }
    }
}
