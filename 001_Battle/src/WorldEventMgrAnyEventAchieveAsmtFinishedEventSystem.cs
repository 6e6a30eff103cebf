using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Broadcasts the AchieveAsmtFinished Value to every entity with the matching any-listener.
/// </summary>
public sealed class WorldEventMgrAnyEventAchieveAsmtFinishedEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyEventAchieveAsmtFinishedListener> _listenerBuffer;

    public WorldEventMgrAnyEventAchieveAsmtFinishedEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyEventAchieveAsmtFinishedListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyEventAchieveAsmtFinishedListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventMgrEventAchieveAsmtFinished.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Only the event component is required; the receiving entities come from the group.
        return entity.hasWorldEventMgrEventAchieveAsmtFinished;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrEventAchieveAsmtFinished;
            // Events are the outer loop, so all listeners get the first event before any of them
            // gets the second.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // Each listener entity's list is copied on its own before its listeners run.
                _listenerBuffer.AddRange(entity.worldEventMgrAnyEventAchieveAsmtFinishedListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyEventAchieveAsmtFinished(e, component.Value);
            }
        }
    }
}
