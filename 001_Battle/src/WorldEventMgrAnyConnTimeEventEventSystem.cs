using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Broadcasts the connection-time event Value to all entities with an any-listener for it.
/// </summary>
public sealed class WorldEventMgrAnyConnTimeEventEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyConnTimeEventListener> _listenerBuffer;

    public WorldEventMgrAnyConnTimeEventEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyConnTimeEventListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyConnTimeEventListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        // Added() also fires on Replace, so setting a new Value notifies again.
        return context.CreateCollector(WorldMatcher.WorldEventMgrConnTimeEvent.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        return entity.hasWorldEventMgrConnTimeEvent;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrConnTimeEvent;
            // Events are the outer loop and listener entities the inner one, so every listener
            // sees the first event before the second.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventMgrAnyConnTimeEventListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyConnTimeEvent(e, component.Value);
            }
        }
    }
}
