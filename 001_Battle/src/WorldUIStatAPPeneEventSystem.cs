/*
 * Passes the Value of a newly added WorldUIStatAPPene component to the listeners registered on the
 * same entity, one callback per listener and changed entity.
 */
using Entitas;

public sealed class WorldUIStatAPPeneEventSystem : ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldUIStatAPPeneListener> _listenerBuffer;

    public WorldUIStatAPPeneEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldUIStatAPPeneListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUIStatAPPene.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Entities that lost the component or never had listeners are dropped before Execute.
        return entity.hasWorldUIStatAPPene && entity.hasWorldUIStatAPPeneListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUIStatAPPene;
            _listenerBuffer.Clear();
            // A copy is iterated, so a callback may add or remove listeners mid-loop without
            // breaking it.
            _listenerBuffer.AddRange(e.worldUIStatAPPeneListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUIStatAPPene(e, component.Value);
            }
        }
    }
}
