using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Today counterpart of the daily event broadcast, with its own listener component and group.
/// </summary>
public sealed class WorldEventMgrAnyDailyEventTodayEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyDailyEventTodayListener> _listenerBuffer;

    public WorldEventMgrAnyDailyEventTodayEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyDailyEventTodayListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyDailyEventTodayListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventMgrDailyEventToday.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Checked again because the component may have been removed after the collector gathered
        // the entity.
        return entity.hasWorldEventMgrDailyEventToday;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrDailyEventToday;
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // Copied so that a listener which changes this list during its call does not break
                // the iteration.
                _listenerBuffer.AddRange(entity.worldEventMgrAnyDailyEventTodayListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyDailyEventToday(e, component.Value);
            }
        }
    }
}
