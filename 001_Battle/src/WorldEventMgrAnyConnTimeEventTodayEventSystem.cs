using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Same broadcast as the connection-time event, but for the Today component, which has its own
/// listener component and group.
/// </summary>
public sealed class WorldEventMgrAnyConnTimeEventTodayEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyConnTimeEventTodayListener> _listenerBuffer;

    public WorldEventMgrAnyConnTimeEventTodayEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyConnTimeEventTodayListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyConnTimeEventTodayListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventMgrConnTimeEventToday.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Skipped if the Today component was removed between collection and execution.
        return entity.hasWorldEventMgrConnTimeEventToday;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrConnTimeEventToday;
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // Copying lets a listener unsubscribe itself during the call without breaking the
                // foreach.
                _listenerBuffer.AddRange(entity.worldEventMgrAnyConnTimeEventTodayListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyConnTimeEventToday(e, component.Value);
            }
        }
    }
}
