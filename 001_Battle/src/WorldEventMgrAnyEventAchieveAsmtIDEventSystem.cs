using System.Collections.Generic;
using Entitas;
using World.EventMgr;

/// <summary>
/// Broadcasts the AchieveAsmtID Value to every entity holding the matching any-listener component.
/// </summary>
public sealed class WorldEventMgrAnyEventAchieveAsmtIDEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventMgrAnyEventAchieveAsmtIDListener> _listenerBuffer;

    public WorldEventMgrAnyEventAchieveAsmtIDEventSystem(IContext<WorldEntity> context) : base(context)
    {
        // The group is built once and then tracks entities as they gain or lose the listener
        // component.
        _listeners = context.GetGroup(WorldMatcher.WorldEventMgrAnyEventAchieveAsmtIDListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventMgrAnyEventAchieveAsmtIDListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventMgrEventAchieveAsmtID.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        return entity.hasWorldEventMgrEventAchieveAsmtID;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventMgrEventAchieveAsmtID;
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                // Cleared for each listener entity so one entity's listeners never carry over to
                // the next.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventMgrAnyEventAchieveAsmtIDListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventMgrAnyEventAchieveAsmtID(e, component.Value);
            }
        }
    }
}
