using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Broadcasts the daily event Value to all any-daily-event listener entities.
/// </summary>
public sealed class WorldEventMgrAnyDailyEventEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyDailyEventListener> _listenerBuffer;

    public WorldEventMgrAnyDailyEventEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyDailyEventListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyDailyEventListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        // Fires when the component is added or replaced, not when it is removed.
        return context.CreateCollector(WorldMatcher.WorldEventMgrDailyEvent.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        return entity.hasWorldEventMgrDailyEvent;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrDailyEvent;
            // The group is copied into a reused buffer, so callbacks may add or remove listener
            // entities without breaking this loop.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventMgrAnyDailyEventListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyDailyEvent(e, component.Value);
            }
        }
    }
}
