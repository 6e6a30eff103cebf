/*
 * Sends every addition of WorldDepotColdRelicID, together with the changed entity and its Value,
 * to all listeners on each entity of the WorldDepotAnyColdRelicIDListener group. A listener
 * therefore hears about any entity's relic ID, not only its own entity's. An empty listener group
 * means no calls are made.
 */
using System.Collections.Generic;
using Entitas;
using World.Depot;

public sealed class WorldDepotAnyColdRelicIDEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldDepotAnyColdRelicIDListener> _listenerBuffer;

    public WorldDepotAnyColdRelicIDEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldDepotAnyColdRelicIDListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldDepotAnyColdRelicIDListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldDepotColdRelicID.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // The component is checked again at Execute time, so entities that lost it after
        // collection are skipped.
        return entity.hasWorldDepotColdRelicID;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldDepotColdRelicID;

            // The group's current members are copied into the shared entity buffer on each pass.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The listener list is snapshotted, so a callback that edits it does not break the
                // iteration.
                _listenerBuffer.AddRange(l.worldDepotAnyColdRelicIDListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldDepotAnyColdRelicID(e, comp.Value);
                }
            }
        }
    }
}
