/*
 * Broadcasts each added WorldUnitAscendAvail to every listener on every entity in the
 * WorldUnitAnyAscendAvailListener group, not just to the changed entity's own. Execute nests three
 * loops: the changed entities, a snapshot of the listener entities, and each listener entity's
 * list. So two changed units and three listener entities with one listener each give six calls,
 * each carrying Dirty and Avail.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitAnyAscendAvailEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUnitAnyAscendAvailListener> _listenerBuffer;

    public WorldUnitAnyAscendAvailEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUnitAnyAscendAvailListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUnitAnyAscendAvailListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitAscendAvail.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitAscendAvail;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitAscendAvail;
            // GetEntities refills _entityBuffer with the current group members, so group changes
            // made inside a callback don't disturb this loop.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUnitAnyAscendAvailListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUnitAnyAscendAvail(e, component.Dirty, component.Avail);
                }
            }
        }
    }
}
