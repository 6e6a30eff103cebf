/// <summary>
/// Forwards each added WorldGearUpgrade component to the listeners stored on that same entity.
/// Entitas collects the entity when the component is added, and Execute then passes the entity and
/// the component's Value to every listener in its WorldGearUpgradeListener list.
/// </summary>
public sealed class WorldGearUpgradeEventSystem : Entitas.ReactiveSystem<WorldEntity> {
    readonly System.Collections.Generic.List<IWorldGearUpgradeListener> _listenerBuffer;

    public WorldGearUpgradeEventSystem(Entitas.IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IWorldGearUpgradeListener>();
    }

    protected override Entitas.ICollector<WorldEntity> GetTrigger(Entitas.IContext<WorldEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<WorldEntity>(context, Entitas.TriggerOnEventMatcherExtension.Added<WorldEntity>(WorldMatcher.WorldGearUpgrade));
    }

    protected override bool Filter(WorldEntity entity) {
        // Both components are checked again when Execute runs, because either may be gone by then.
        // An entity that has the upgrade but no listener component is dropped, since this system
        // only calls listeners on the changed entity.
        return entity.hasWorldGearUpgrade && entity.hasWorldGearUpgradeListener;
    }

    protected override void Execute(System.Collections.Generic.List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldGearUpgrade;
            _listenerBuffer.Clear();
            // The buffer is cleared and refilled for each entity, so listeners are not called
            // twice. Looping over this copy means a callback that edits the entity's listener list
            // does not change the loop.
            _listenerBuffer.AddRange(e.worldGearUpgradeListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldGearUpgrade(e, component.Value);
            }
        }
    }
}
