/*
 * Reports every added or replaced WS play count to all play count listeners in the world context;
 * nothing is called for entities whose component was removed after being collected.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldWSAnyPlayCountEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldWSAnyPlayCountListener> _listenerBuffer;

    public WorldWSAnyPlayCountEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldWSAnyPlayCountListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldWSAnyPlayCountListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldWSPlayCount.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // If no entity passes this check, the base ReactiveSystem skips Execute for this run.
        return entity.hasWorldWSPlayCount;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldWSPlayCount;
            // With no listener entities the inner loops do nothing, so changes collected then are
            // dropped, not kept for listeners added later.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldWSAnyPlayCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldWSAnyPlayCount(e, component.Value);
                }
            }
        }
    }
}
