/*
 * Broadcasts the Value of each added WorldUserConfigIntValue to every listener registered on
 * entities of the WorldUserAnyConfigIntValueListener group. Filter only re-checks that the changed
 * entity still has the component. For each changed entity, Execute then walks a fresh snapshot of
 * the listener group and calls every listener in each entity's copied list.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyConfigIntValueEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyConfigIntValueListener> _listenerBuffer;

    public WorldUserAnyConfigIntValueEventSystem(IContext<WorldEntity> context) : base(context) {
        // The group is kept from construction onward, and Entitas updates its members as listener
        // components are added and removed.
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyConfigIntValueListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyConfigIntValueListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserConfigIntValue.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserConfigIntValue;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserConfigIntValue;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyConfigIntValueListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyConfigIntValue(e, component.Value);
                }
            }
        }
    }
}
