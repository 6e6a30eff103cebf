/*
 * Sends the Value of the WorldInvenItemCount component to every any-item-count listener whenever a
 * world entity gains that component. Changed entities are batched by the collector and delivered
 * together in Execute, after Filter discards those that no longer carry the component.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldInvenAnyItemCountEventSystem : ReactiveSystem<WorldEntity> {
    public WorldInvenAnyItemCountEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldInvenAnyItemCountListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldInvenAnyItemCountListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldInvenAnyItemCountListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldInvenItemCount.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldInvenItemCount;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               // Read once here and shared by every listener call for this entity below.
               var component = e.worldInvenItemCount;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listener list is copied before calling out, so callbacks that edit the
                // subscriber list do not disturb this loop.
                _listenerBuffer.AddRange(listenerEntity.worldInvenAnyItemCountListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldInvenAnyItemCount(e, component.Value);
                }
            }
        }
    }
}
