/*
 * Forwards the stack-seconds value of any world entity that gains it to every listener on any
 * listener entity, so one subscriber hears about changes on all entities, not only its own. The
 * collector gathers changed entities, Filter drops those that lost the component before Execute
 * runs, and Execute fans each one out to all listeners.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldIdleStackAnyStackSecondsEventSystem : ReactiveSystem<WorldEntity> {
    public WorldIdleStackAnyStackSecondsEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldIdleStackAnyStackSecondsListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldIdleStackAnyStackSecondsListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldIdleStackAnyStackSecondsListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldIdleStackStackSeconds.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldIdleStackStackSeconds;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldIdleStackStackSeconds;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying into the buffer lets a listener unsubscribe during its callback without
                // altering the list being iterated.
                _listenerBuffer.AddRange(listenerEntity.worldIdleStackAnyStackSecondsListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldIdleStackAnyStackSeconds(e, component.Value);
                }
            }
        }
    }
}
