/*
 * Reports the gearGuid of an added WorldUnitGearPartGA component to the listeners registered on
 * the same entity. Only the gearGuid field is forwarded, together with the entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitGearPartGAEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitGearPartGAListener> _listenerBuffer;

    public WorldUnitGearPartGAEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitGearPartGAListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitGearPartGA.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // This is checked again at execution time because components can be removed between
        // collection and Execute. If either component is missing, the entity is skipped.
        return entity.hasWorldUnitGearPartGA && entity.hasWorldUnitGearPartGAListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitGearPartGA;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldUnitGearPartGAListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitGearPartGA(e, component.gearGuid);
            }
        }
    }
}
