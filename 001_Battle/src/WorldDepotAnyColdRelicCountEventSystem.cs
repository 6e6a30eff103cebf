/*
 * Broadcasts each addition of WorldDepotColdRelicCount to every listener on every entity in the
 * WorldDepotAnyColdRelicCountListener group, passing the changed entity and its Value. The
 * listener entities are looked up on every run. With one changed entity and listener entities
 * holding two and one listeners, there are three calls.
 */
using System.Collections.Generic;
using Entitas;
using World.Depot;

public sealed class WorldDepotAnyColdRelicCountEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldDepotAnyColdRelicCountListener> _listenerBuffer;

    public WorldDepotAnyColdRelicCountEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldDepotAnyColdRelicCountListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldDepotAnyColdRelicCountListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldDepotColdRelicCount.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Collected entities that no longer have the component when Execute runs are dropped.
        return entity.hasWorldDepotColdRelicCount;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldDepotColdRelicCount;

            // _entityBuffer is refilled with the group's current members for each changed entity.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The listeners are copied into a reused buffer, so changes a callback makes to
                // this list do not affect the loop.
                _listenerBuffer.AddRange(l.worldDepotAnyColdRelicCountListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldDepotAnyColdRelicCount(e, comp.Value);
                }
            }
        }
    }
}
