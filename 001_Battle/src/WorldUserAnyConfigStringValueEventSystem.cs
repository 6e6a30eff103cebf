/*
 * Delivers each added or replaced user config string value to every listener registered on any
 * listener entity in the world context. The collector gathers changed entities between runs,
 * Filter drops those that have since lost the component, and Execute fans each remaining change
 * out to all listeners.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyConfigStringValueEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyConfigStringValueListener> _listenerBuffer;

    public WorldUserAnyConfigStringValueEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyConfigStringValueListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyConfigStringValueListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserConfigStringValue.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserConfigStringValue;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserConfigStringValue;
            // GetEntities fills the reused buffer, so listener entities that a callback adds or
            // removes don't disturb this loop.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyConfigStringValueListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyConfigStringValue(e, component.Value);
                }
            }
        }
    }
}
