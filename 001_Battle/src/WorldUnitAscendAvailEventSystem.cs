/*
 * Calls the entity's own WorldUnitAscendAvail listeners with the component's Dirty and Avail
 * fields when that component is added. Filter runs before Execute and skips any entity that was
 * collected earlier but has since lost the component or its listener list.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitAscendAvailEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitAscendAvailListener> _listenerBuffer;

    public WorldUnitAscendAvailEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitAscendAvailListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitAscendAvail.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitAscendAvail && entity.hasWorldUnitAscendAvailListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitAscendAvail;
            _listenerBuffer.Clear();
            // This snapshot lets listeners add or remove themselves during the callback without
            // changing the list being iterated.
            _listenerBuffer.AddRange(e.worldUnitAscendAvailListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitAscendAvail(e, component.Dirty, component.Avail);
            }
        }
    }
}
