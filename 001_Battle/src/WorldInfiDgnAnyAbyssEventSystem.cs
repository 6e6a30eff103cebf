/*
 * Reports Number and Level of any world entity that gains the WorldInfiDgnAbyss component to all
 * listeners subscribed through the any-abyss listener component. One callback is made per listener
 * per changed entity: 1 changed entity and 2 listener entities holding 1 and 3 listeners give 4
 * calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldInfiDgnAnyAbyssEventSystem : ReactiveSystem<WorldEntity> {
    public WorldInfiDgnAnyAbyssEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldInfiDgnAnyAbyssListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldInfiDgnAnyAbyssListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldInfiDgnAnyAbyssListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldInfiDgnAbyss.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldInfiDgnAbyss;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldInfiDgnAbyss;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Iterating a copy means a listener that adds or removes listeners on this entity
                // changes only the next notification, not the current loop.
                _listenerBuffer.AddRange(listenerEntity.worldInfiDgnAnyAbyssListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldInfiDgnAnyAbyss(e, component.Number, component.Level);
                }
            }
        }
    }
}
