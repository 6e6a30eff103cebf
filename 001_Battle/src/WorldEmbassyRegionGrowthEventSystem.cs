using System.Collections.Generic;
using Entitas;
using World.Embassy.Region;

/// <summary>
/// Notifies an entity's own listeners when its region growth is added or replaced, passing Point
/// and Level together.
/// </summary>
public sealed class WorldEmbassyRegionGrowthEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldEmbassyRegionGrowthListener> _listenerBuffer;

    public WorldEmbassyRegionGrowthEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldEmbassyRegionGrowthListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEmbassyRegionGrowth.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Entities whose growth or listener component is gone by execution time are skipped.
        return entity.hasWorldEmbassyRegionGrowth && entity.hasWorldEmbassyRegionGrowthListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEmbassyRegionGrowth;
            // 在调用每一个listener之前都要复制监听列表
            // 因为在listener中可能会修改监听列表
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldEmbassyRegionGrowthListener.value);
            foreach (var listener in _listenerBuffer)
                listener.OnWorldEmbassyRegionGrowth(e, component.Point, component.Level);
        }
    }
}
