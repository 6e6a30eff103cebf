/*
 * Forwards each new nickname change count to every listener registered for it in the world
 * context, once per changed entity per listener, during the run after the change.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyNickChangeCountEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyNickChangeCountListener> _listenerBuffer;

    public WorldUserAnyNickChangeCountEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyNickChangeCountListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyNickChangeCountListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserNickChangeCount.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // The entity may lose the component after being collected and before Execute runs;
        // rechecking here avoids reading a missing component.
        return entity.hasWorldUserNickChangeCount;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserNickChangeCount;
            // Calls multiply: 2 changed entities and 3 listener entities holding 2 listeners each
            // make 2 × 3 × 2 = 12 callbacks.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyNickChangeCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyNickChangeCount(e, component.Value);
                }
            }
        }
    }
}
