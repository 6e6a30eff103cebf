/*
 * Passes the Value of a newly added WorldUIStatADPene component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatADPeneEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatADPeneListener> _listenerBuffer;

    public WorldUIStatADPeneEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatADPeneListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatADPene.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatADPene && entity.hasWorldUIStatADPeneListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatADPene;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop without
            // breaking it.
            _listenerBuffer.AddRange(e.worldUIStatADPeneListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatADPene(e, component.Value);
            }
        }
    }
}
