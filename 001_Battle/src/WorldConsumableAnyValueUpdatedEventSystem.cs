/*
 * Broadcasts each addition of WorldConsumableValueUpdated to every listener on every entity in the
 * WorldConsumableAnyValueUpdatedListener group. Each call passes the changed entity and the
 * component's Updated field rather than a Value. Listener entities are looked up on every run, so
 * the set of listeners can change between events.
 */
using System.Collections.Generic;
using Entitas;
using World.Consumable;

public sealed class WorldConsumableAnyValueUpdatedEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldConsumableAnyValueUpdatedListener> _listenerBuffer;

    public WorldConsumableAnyValueUpdatedEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldConsumableAnyValueUpdatedListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldConsumableAnyValueUpdatedListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldConsumableValueUpdated.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // An entity collected earlier that no longer has the component when Execute runs is
        // ignored.
        return entity.hasWorldConsumableValueUpdated;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldConsumableValueUpdated;

            // GetEntities refills _entityBuffer with the group's members, and that one list is
            // reused for each changed entity.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // A snapshot of the listener list keeps the iteration valid even if a callback
                // edits the list.
                _listenerBuffer.AddRange(l.worldConsumableAnyValueUpdatedListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldConsumableAnyValueUpdated(e, comp.Updated);
                }
            }
        }
    }
}
