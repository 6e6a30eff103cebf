/*
 * Delivers the gearGuid of an added WorldUnitGearPartGC component to every listener stored on that
 * entity, in list order.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitGearPartGCEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitGearPartGCListener> _listenerBuffer;

    public WorldUnitGearPartGCEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitGearPartGCListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGearPartGC.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Both components must still be present when Execute runs. If either one was removed after
        // collection, the entity is dropped.
        return entity.hasWorldUnitGearPartGC && entity.hasWorldUnitGearPartGCListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGearPartGC;
            _listenerBuffer.Clear();
            // The copy is taken so that callbacks which alter the listener list don't affect this
            // loop.
            _listenerBuffer.AddRange(e.worldUnitGearPartGCListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitGearPartGC(e, component.gearGuid);
            }
        }
    }
}
