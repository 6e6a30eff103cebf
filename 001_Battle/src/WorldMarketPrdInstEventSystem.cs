/*
 * Calls only the listeners stored on the same world entity whose WorldMarketPrdInst component was
 * added, passing its Inst and Order, rather than a group of outside subscribers. Filter demands
 * both the data and the listener component, so entities with no listeners are dropped before
 * Execute.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldMarketPrdInstEventSystem : ReactiveSystem<WorldEntity> {
    public WorldMarketPrdInstEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldMarketPrdInstListener>();
    }

    readonly List<IWorldMarketPrdInstListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldMarketPrdInst.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldMarketPrdInst && entity.hasWorldMarketPrdInstListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldMarketPrdInst;
                _listenerBuffer.Clear();
                // A copy lets a callback change this entity's listener list mid-loop.
                _listenerBuffer.AddRange(e.worldMarketPrdInstListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldMarketPrdInst(e, component.Inst, component.Order);
                }
            }
    }
}
