/// <summary>
/// Notifies only the listeners on the entity whose WorldGearMCItemID component was added. Filter
/// also requires a WorldGearMCItemIDListener on that entity. The same add also triggers
/// WorldGearAnyMCItemIDEventSystem for group-wide listeners. Execute passes the entity and Value to
/// each listener in the entity's own list.
/// </summary>
public sealed class WorldGearMCItemIDEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldGearMCItemIDListener> _listenerBuffer;

    public WorldGearMCItemIDEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldGearMCItemIDListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGearMCItemID)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGearMCItemID && entity.hasWorldGearMCItemIDListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGearMCItemID;
            // The buffer is shared across triggered entities and copied so callbacks can edit the
            // listener list.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldGearMCItemIDListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldGearMCItemID(e, c.Value);
            }
        }
    }
}
