/// <summary>
/// Delivers an added WorldGearGuid component to all listeners registered in the world context.
/// Collection happens on component add, and Filter keeps only entities that still have it. Execute
/// calls every listener of every entity in the listener group with the changed entity and the
/// component's Value.
/// </summary>
public sealed class WorldGearAnyGuidEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldGearAnyGuidListener> _listenerBuffer;

    public WorldGearAnyGuidEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldGearAnyGuidListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldGearAnyGuidListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGearGuid)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGearGuid;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGearGuid;
            // The group snapshot is taken again for each triggered entity, so an empty group
            // produces no calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The listener list is copied before calling so a callback may change it safely
                // for the loop.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldGearAnyGuidListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldGearAnyGuid(e, c.Value);
                }
            }
        }
    }
}
