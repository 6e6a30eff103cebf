/*
 * Pushes the Value of an added WorldUnitGearPartGBBetterAvail component to that entity's own
 * listener list. On each run, Execute clears and refills the shared _listenerBuffer for each
 * entity. It then calls every buffered listener with the entity and the value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitGearPartGBBetterAvailEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitGearPartGBBetterAvailListener> _listenerBuffer;

    public WorldUnitGearPartGBBetterAvailEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitGearPartGBBetterAvailListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGearPartGBBetterAvail.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // An entity with the component but no listener list is dropped here, so it causes no calls
        // at all.
        return entity.hasWorldUnitGearPartGBBetterAvail && entity.hasWorldUnitGearPartGBBetterAvailListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGearPartGBBetterAvail;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldUnitGearPartGBBetterAvailListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitGearPartGBBetterAvail(e, component.Value);
            }
        }
    }
}
