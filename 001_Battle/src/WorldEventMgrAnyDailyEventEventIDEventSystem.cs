using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Broadcasts the daily event ID Value to every entity holding the matching any-listener component.
/// </summary>
public sealed class WorldEventMgrAnyDailyEventEventIDEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyDailyEventEventIDListener> _listenerBuffer;

    public WorldEventMgrAnyDailyEventEventIDEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyDailyEventEventIDListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyDailyEventEventIDListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventMgrDailyEventEventID.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // A listener is not required here; an empty group simply yields no calls.
        return entity.hasWorldEventMgrDailyEventEventID;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrDailyEventEventID;
            // Calls multiply: 2 events and 3 listener entities with one listener each give 6
            // calls.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventMgrAnyDailyEventEventIDListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyDailyEventEventID(e, component.Value);
            }
        }
    }
}
