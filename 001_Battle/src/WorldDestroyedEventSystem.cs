using System.Collections.Generic;
using Entitas;

/// <summary>
/// Notifies an entity's own listeners when the WorldDestroyed flag is set on it. No payload is
/// passed.
/// </summary>
public sealed class WorldDestroyedEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldDestroyedListener> _listenerBuffer;

    public WorldDestroyedEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldDestroyedListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldDestroyed.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Checked again at execution time, so a flag cleared or a listener removed since
        // collection means no callback.
        return entity.isWorldDestroyed && entity.hasWorldDestroyedListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            // 在调用每一个listener之前都要复制监听列表
            // 因为在listener中可能会修改监听列表
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldDestroyedListener.value);
            foreach (var listener in _listenerBuffer)
                listener.OnWorldDestroyed(e);
        }
    }
}
