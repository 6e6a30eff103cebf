/*
 * Passes each added or replaced portrait value to all portrait listeners in the world context,
 * batching the changes collected since the system last ran.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyPortraitEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyPortraitListener> _listenerBuffer;

    public WorldUserAnyPortraitEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyPortraitListener);
        _entityBuffer = new List<WorldEntity>();
        // Both buffers live as long as the system and are refilled on each use, so firing events
        // allocates no new lists.
        _listenerBuffer = new List<IWorldUserAnyPortraitListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        // If one entity's portrait is replaced several times before Execute, the collector holds
        // that entity once, so listeners get a single call with the latest value.
        return context.CreateCollector(WorldMatcher.WorldUserPortrait.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserPortrait;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserPortrait;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyPortraitListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyPortrait(e, component.Value);
                }
            }
        }
    }
}
