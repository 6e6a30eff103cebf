/*
 * Announces each world entity that gains the WorldInvenItemForInven flag to every listener in the
 * any-item-for-inven listener group. Because the flag carries no data, only the entity itself is
 * passed to the callback.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldInvenAnyItemForInvenEventSystem : ReactiveSystem<WorldEntity> {
    public WorldInvenAnyItemForInvenEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldInvenAnyItemForInvenListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldInvenAnyItemForInvenListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldInvenAnyItemForInvenListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldInvenItemForInven.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // A flag is tested with the is-property; an entity whose flag was cleared after collection
        // is skipped here.
        return entity.isWorldInvenItemForInven;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying first keeps the loop stable if a listener subscribes or unsubscribes
                // during its callback.
                _listenerBuffer.AddRange(listenerEntity.worldInvenAnyItemForInvenListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldInvenAnyItemForInven(e);
                }
            }
        }
    }
}
