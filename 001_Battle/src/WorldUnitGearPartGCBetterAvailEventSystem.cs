/*
 * Notifies the listeners attached to an entity when a WorldUnitGearPartGCBetterAvail component is
 * added, passing its Value. GetTrigger picks the entities. Filter checks them again when the
 * system runs. Execute then dispatches to each entity's listeners.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitGearPartGCBetterAvailEventSystem : ReactiveSystem<WorldEntity> {

    /// <summary>
    /// This buffer is shared across all entities and is cleared before each use rather than
    /// reallocated.
    /// </summary>
    readonly List<IWorldUnitGearPartGCBetterAvailListener> _listenerBuffer;

    public WorldUnitGearPartGCBetterAvailEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitGearPartGCBetterAvailListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGearPartGCBetterAvail.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitGearPartGCBetterAvail && entity.hasWorldUnitGearPartGCBetterAvailListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGearPartGCBetterAvail;
            _listenerBuffer.Clear();
            // The copy keeps this loop stable if a callback alters the entity's listener list.
            _listenerBuffer.AddRange(e.worldUnitGearPartGCBetterAvailListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitGearPartGCBetterAvail(e, component.Value);
            }
        }
    }
}
