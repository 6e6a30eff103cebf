/*
 * Tells an entity's WorldUnitGearPartGABetterAvail listeners the component's Value whenever that
 * component is added to it. The collector from GetTrigger gathers the entities. Filter keeps those
 * that still hold both the component and a listener list. Execute then calls each listener in list
 * order.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitGearPartGABetterAvailEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitGearPartGABetterAvailListener> _listenerBuffer;

    public WorldUnitGearPartGABetterAvailEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitGearPartGABetterAvailListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGearPartGABetterAvail.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitGearPartGABetterAvail && entity.hasWorldUnitGearPartGABetterAvailListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGearPartGABetterAvail;
            _listenerBuffer.Clear();
            // The list is copied first, so a listener that unregisters inside its callback doesn't
            // modify the list under iteration.
            _listenerBuffer.AddRange(e.worldUnitGearPartGABetterAvailListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitGearPartGABetterAvail(e, component.Value);
            }
        }
    }
}
