/*
 * When a WorldUnitGearPartGB component is added, each listener on that entity receives the entity
 * and the component's gearGuid. Filter requires the entity to hold both the component and a
 * listener list.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitGearPartGBEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitGearPartGBListener> _listenerBuffer;

    public WorldUnitGearPartGBEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitGearPartGBListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGearPartGB.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitGearPartGB && entity.hasWorldUnitGearPartGBListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGearPartGB;
            _listenerBuffer.Clear();
            // Iterating over a copy lets a callback change the entity's listeners without breaking
            // this foreach.
            _listenerBuffer.AddRange(e.worldUnitGearPartGBListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitGearPartGB(e, component.gearGuid);
            }
        }
    }
}
