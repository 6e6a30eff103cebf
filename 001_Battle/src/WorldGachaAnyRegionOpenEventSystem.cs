/// <summary>
/// Announces an added WorldGachaRegionOpen component to every listener registered across the world
/// context. The collector gathers entities on add, and Filter removes any that lost the component
/// before execution. Execute passes the entity plus three component fields, OpenID, MenuIDs and
/// LastSelMenuID, to every listener of every listener-group member.
/// </summary>
public sealed class WorldGachaAnyRegionOpenEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldGachaAnyRegionOpenListener> _listenerBuffer;

    public WorldGachaAnyRegionOpenEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldGachaAnyRegionOpenListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldGachaAnyRegionOpenListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGachaRegionOpen)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGachaRegionOpen;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGachaRegionOpen;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldGachaAnyRegionOpenListener.value);
                foreach (var listener in _listenerBuffer) {
                    // All three values come from the same component read once per triggered
                    // entity, so every listener for that entity receives the same set.
                    listener.OnWorldGachaAnyRegionOpen(e, c.OpenID, c.MenuIDs, c.LastSelMenuID);
                }
            }
        }
    }
}
