/// <summary>
/// Sends an added WorldGearUpgrade component to all listeners registered across the world context.
/// The collector records entities when the component is added. Filter skips any that lost it before
/// the system runs. Execute invokes every listener held by every listener-group entity with the
/// changed entity and the component's Value.
/// </summary>
public sealed class WorldGearAnyUpgradeEventSystem : Entitas.ReactiveSystem<WorldEntity> {

    readonly Entitas.IGroup<WorldEntity> _listeners;
    readonly System.Collections.Generic.List<WorldEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IWorldGearAnyUpgradeListener> _listenerBuffer;

    public WorldGearAnyUpgradeEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldGearAnyUpgradeListener);
        _entityBuffer = new System.Collections.Generic.List<WorldEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IWorldGearAnyUpgradeListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(WorldMatcher.WorldGearUpgrade)
        );
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldGearUpgrade;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var c = e.worldGearUpgrade;
            // The order is triggered entity, then listener entity, then listener; two upgrades and
            // four total listeners give eight calls.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldGearAnyUpgradeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldGearAnyUpgrade(e, c.Value);
                }
            }
        }
    }
}
