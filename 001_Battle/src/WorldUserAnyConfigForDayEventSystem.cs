/*
 * Sends the Value of every added WorldUserConfigForDay component, together with its entity, to all
 * listeners on all entities of the WorldUserAnyConfigForDayListener group. For each changed
 * entity, the listener entities are copied into _entityBuffer. Each one's listener list is then
 * copied into _listenerBuffer before the calls, so registration changes made during a callback
 * don't alter the loop in progress.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyConfigForDayEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyConfigForDayListener> _listenerBuffer;

    public WorldUserAnyConfigForDayEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyConfigForDayListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyConfigForDayListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserConfigForDay.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Listeners are not required on the changed entity itself.
        return entity.hasWorldUserConfigForDay;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserConfigForDay;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyConfigForDayListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyConfigForDay(e, component.Value);
                }
            }
        }
    }
}
