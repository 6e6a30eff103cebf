using System.Collections.Generic;
using Entitas;
using World.Depot;

/// <summary>
/// Notifies the listeners on the same entity whose stored relic count was added or replaced,
/// passing the new Value.
/// </summary>
public sealed class WorldDepotColdRelicCountEventSystem : ReactiveSystem<WorldEntity>
{
    /// <summary>
    /// Kept as a field so no list is allocated per event. It is cleared before each fill.
    /// </summary>
    private readonly List<IWorldDepotColdRelicCountListener> _listenerBuffer;

    public WorldDepotColdRelicCountEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldDepotColdRelicCountListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldDepotColdRelicCount.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Checked again at execution time, so an entity without its own listener component gets no
        // callback.
        return entity.hasWorldDepotColdRelicCount && entity.hasWorldDepotColdRelicCountListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldDepotColdRelicCount;
            // 在调用每一个listener之前都要复制监听列表
            // 因为在listener中可能会修改监听列表
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldDepotColdRelicCountListener.value);
            foreach (var listener in _listenerBuffer)
                listener.OnWorldDepotColdRelicCount(e, component.Value);
        }
    }
}
