using System.Collections.Generic;
using Entitas;
using World.Embassy.Region;

/// <summary>
/// Forwards LvSync to the listeners on the entity whose region level sync component was added or
/// replaced.
/// </summary>
public sealed class WorldEmbassyRegionLvSyncEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldEmbassyRegionLvSyncListener> _listenerBuffer;

    public WorldEmbassyRegionLvSyncEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldEmbassyRegionLvSyncListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEmbassyRegionLvSync.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Both components must still be present at execution; otherwise the entity is skipped
        // without a call.
        return entity.hasWorldEmbassyRegionLvSync && entity.hasWorldEmbassyRegionLvSyncListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEmbassyRegionLvSync;
            // 在调用每一个listener之前都要复制监听列表
            // 因为在listener中可能会修改监听列表
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldEmbassyRegionLvSyncListener.value);
            foreach (var listener in _listenerBuffer)
                listener.OnWorldEmbassyRegionLvSync(e, component.LvSync);
        }
    }
}
