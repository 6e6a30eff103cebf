/*
 * Passes the Buffs of every world entity that gains the WorldInfiDgnAbyssBuff component to each
 * listener on every entity in the matching listener group. Execute loops over changed entities,
 * then listener entities, then the listeners each one holds, so callbacks run in that nesting
 * order.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldInfiDgnAnyAbyssBuffEventSystem : ReactiveSystem<WorldEntity> {
    public WorldInfiDgnAnyAbyssBuffEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldInfiDgnAnyAbyssBuffListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldInfiDgnAnyAbyssBuffListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldInfiDgnAnyAbyssBuffListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldInfiDgnAbyssBuff.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldInfiDgnAbyssBuff;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldInfiDgnAbyssBuff;
            // Both buffers are reused across calls and overwritten before each use, so Execute
            // allocates nothing and leftovers from an earlier pass never reach a listener.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldInfiDgnAnyAbyssBuffListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldInfiDgnAnyAbyssBuff(e, component.Buffs);
                }
            }
        }
    }
}
