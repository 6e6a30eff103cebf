/*
 * Notifies all greeting listeners, wherever they are registered in the world context, each time
 * the greeting component is added to or replaced on any entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyGreetingEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyGreetingListener> _listenerBuffer;

    public WorldUserAnyGreetingEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyGreetingListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyGreetingListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        // Added() also fires on ReplaceComponent, because Entitas updates a group by re-adding the
        // entity, so setting the same greeting twice reports it twice.
        return context.CreateCollector(WorldMatcher.WorldUserGreeting.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserGreeting;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserGreeting;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying into the buffer lets a listener unregister itself during its callback
                // without breaking enumeration.
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyGreetingListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyGreeting(e, component.Value);
                }
            }
        }
    }
}
