/// <summary>
/// Tells the listeners registered on an entity when that entity gets a WorldGDUnit component.
/// Entities are collected on add and pass Filter only if they still have both the component and a
/// WorldGDUnitListener. Execute calls each of those listeners with the entity and the component's
/// GDUnit field.
/// </summary>
public sealed class WorldGDUnitEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly System.Collections.Generic.List<IWorldGDUnitListener> _listenerBuffer;

    public WorldGDUnitEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldGDUnitListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGDUnit)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGDUnit && entity.hasWorldGDUnitListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGDUnit;
            // Cleared per entity because the buffer is shared by every triggered entity in this
            // Execute.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldGDUnitListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldGDUnit(e, c.GDUnit);
            }
        }
    }
}
