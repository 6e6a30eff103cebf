/*
 * Reports ParentType, ParentID and OwnerEid of any world entity that gains WorldPassiveEffectInst
 * to each listener on every entity in the any-inst listener group. Changed entities arrive as a
 * batch, Filter rechecks the component, and Execute fans out through listener entities and then
 * their listeners in list order.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldPassiveEffectAnyInstEventSystem : ReactiveSystem<WorldEntity> {
    public WorldPassiveEffectAnyInstEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldPassiveEffectAnyInstListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldPassiveEffectAnyInstListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldPassiveEffectAnyInstListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldPassiveEffectInst.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldPassiveEffectInst;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldPassiveEffectInst;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldPassiveEffectAnyInstListener.value);
                // Since the list is a copy, a listener removed by an earlier callback in this loop
                // is still called this time.
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldPassiveEffectAnyInst(e, component.ParentType, component.ParentID, component.OwnerEid);
                }
            }
        }
    }
}
