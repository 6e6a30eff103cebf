using System.Collections.Generic;
using Entitas;
using World.EntryBattle;

/// <summary>
/// Broadcasts each battle entry status to every entity holding an any-status listener, not just to
/// the entity that changed.
/// </summary>
public sealed class WorldEntryBattleAnyStatusEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEntryBattleAnyStatusListener> _listenerBuffer;

    public WorldEntryBattleAnyStatusEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEntryBattleAnyStatusListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEntryBattleAnyStatusListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEntryBattleStatus.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Only the status is checked. With no listener entities the group is empty and nothing is
        // called.
        return entity.hasWorldEntryBattleStatus;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEntryBattleStatus;
            // Takes a snapshot of the group so that listener entities created or destroyed inside
            // callbacks do not break this loop.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEntryBattleAnyStatusListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEntryBattleAnyStatus(e, component.BattleName, component.BattleID);
            }
        }
    }
}
