/*
 * Notifies every listener on each entity of the WorldColBookAnyUnitOpenRewardListener group when
 * any entity gains WorldColBookUnitOpenReward. Unlike a single-value event, this one passes the
 * component's UnitIDs together with the changed entity. The number of calls is the number of
 * changed entities times the listeners across all listener entities.
 */
using System.Collections.Generic;
using Entitas;
using World.ColBook;

public sealed class WorldColBookAnyUnitOpenRewardEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldColBookAnyUnitOpenRewardListener> _listenerBuffer;

    public WorldColBookAnyUnitOpenRewardEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldColBookAnyUnitOpenRewardListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldColBookAnyUnitOpenRewardListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldColBookUnitOpenReward.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Collected entities are checked again here, so one whose component was removed before
        // this run is skipped.
        return entity.hasWorldColBookUnitOpenReward;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldColBookUnitOpenReward;

            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The listeners are copied into a reused buffer, so changes made to this list
                // inside a callback cannot disturb the loop.
                _listenerBuffer.AddRange(l.worldColBookAnyUnitOpenRewardListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldColBookAnyUnitOpenReward(e, comp.UnitIDs);
                }
            }
        }
    }
}
