/*
 * Passes the Zone of each world entity that gains WorldMainDungeonZone to every listener held in
 * the any-zone listener group. The collector, the Filter check and the three nested loops in
 * Execute make up the whole path from component change to callback.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldMainDungeonAnyZoneEventSystem : ReactiveSystem<WorldEntity> {
    public WorldMainDungeonAnyZoneEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldMainDungeonAnyZoneListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldMainDungeonAnyZoneListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldMainDungeonAnyZoneListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldMainDungeonZone.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldMainDungeonZone;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               // Zone comes from this one captured component for every listener of this entity.
               var component = e.worldMainDungeonZone;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Cleared before each copy so listeners of the previous listener entity are not
                // called again.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldMainDungeonAnyZoneListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldMainDungeonAnyZone(e, component.Zone);
                }
            }
        }
    }
}
