/*
 * Broadcasts the RoomID of each world entity that gains the incident-ID component to all listeners
 * held by every entity in the incident-ID listener group. Change collection, the Filter recheck
 * and the fan-out run in that order each time the reactive system executes.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldIncidentAnyIDEventSystem : ReactiveSystem<WorldEntity> {
    public WorldIncidentAnyIDEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldIncidentAnyIDListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldIncidentAnyIDListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldIncidentAnyIDListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldIncidentID.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldIncidentID;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               // Read once per changed entity, so every listener call for this entity below uses
               // this one reference instead of reading the entity again.
               var component = e.worldIncidentID;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldIncidentAnyIDListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldIncidentAnyID(e, component.RoomID);
                }
            }
        }
    }
}
