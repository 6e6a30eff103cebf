/*
 * Tells every registered incident-add listener, on any listener entity, whenever a world entity
 * gains the incident-add component, passing its OpenID and Count. Entities are collected when the
 * component is added and rechecked in Filter, since it may have been removed before Execute runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldIncidentAnyAddEventSystem : ReactiveSystem<WorldEntity> {
    public WorldIncidentAnyAddEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldIncidentAnyAddListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldIncidentAnyAddListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldIncidentAnyAddListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldIncidentAdd.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldIncidentAdd;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldIncidentAdd;
            // The group's entities go into the reused buffer, so no list is allocated per changed
            // entity; 2 changed entities and 3 listener entities of 2 listeners each give 12
            // callbacks.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldIncidentAnyAddListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldIncidentAnyAdd(e, component.OpenID, component.Count);
                }
            }
        }
    }
}
