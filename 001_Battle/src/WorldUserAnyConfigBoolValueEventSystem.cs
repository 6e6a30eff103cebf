/*
 * Reports the Value of each added WorldUserConfigBoolValue to every listener held by any entity in
 * the WorldUserAnyConfigBoolValueListener group. The group is obtained once and kept live, while
 * _entityBuffer and _listenerBuffer are scratch lists reused on each Execute. The number of calls
 * is the number of changed entities times the total number of listeners. For example, two changes
 * and four listeners in all give eight calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyConfigBoolValueEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyConfigBoolValueListener> _listenerBuffer;

    public WorldUserAnyConfigBoolValueEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyConfigBoolValueListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyConfigBoolValueListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserConfigBoolValue.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserConfigBoolValue;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserConfigBoolValue;
            // GetEntities refills _entityBuffer with the current group members, so callbacks that
            // change group membership don't disturb this loop.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyConfigBoolValueListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyConfigBoolValue(e, component.Value);
                }
            }
        }
    }
}
