/*
 * Delivers the Value of WorldInvenItemID for every world entity that gains it to all listeners on
 * every entity of the any-item-ID listener group. Listeners thus hear about item-ID changes on any
 * entity, while the group lookup keeps this system unaware of who subscribed.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldInvenAnyItemIDEventSystem : ReactiveSystem<WorldEntity> {
    public WorldInvenAnyItemIDEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldInvenAnyItemIDListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldInvenAnyItemIDListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldInvenAnyItemIDListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldInvenItemID.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Drops entities whose item-ID component was removed between collection and Execute.
        return entity.hasWorldInvenItemID;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldInvenItemID;
            // Each listener entity is visited once per changed entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldInvenAnyItemIDListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldInvenAnyItemID(e, component.Value);
                }
            }
        }
    }
}
