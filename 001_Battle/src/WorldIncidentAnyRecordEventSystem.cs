/*
 * Notifies all incident-record listeners, wherever they are attached, each time any world entity
 * gains the incident-record component, passing the entity and its Record. Listener entities are
 * looked up through a group the context keeps up to date, so newly subscribed entities take part
 * on the next Execute with no registration here.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldIncidentAnyRecordEventSystem : ReactiveSystem<WorldEntity> {
    public WorldIncidentAnyRecordEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldIncidentAnyRecordListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldIncidentAnyRecordListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldIncidentAnyRecordListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldIncidentRecord.Added());
    }

    /// <summary>
    /// Entities stay in the collector until Execute, so this rejects any whose record component was
    /// removed in between.
    /// </summary>
    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldIncidentRecord;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldIncidentRecord;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldIncidentAnyRecordListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldIncidentAnyRecord(e, component.Record);
                }
            }
        }
    }
}
