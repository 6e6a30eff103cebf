/*
 * Reports every entity that gains WorldBadgeContDirty to all listeners held by entities in the
 * WorldBadgeAnyContDirtyListener group, passing the entity and the component's Value. Listener
 * entities are looked up on each run instead of being tied to the changed entity.
 */
using System.Collections.Generic;
using Entitas;
using World.Badge;

public sealed class WorldBadgeAnyContDirtyEventSystem : ReactiveSystem<WorldEntity>
{
    /// <summary>
    /// The entity buffer and the listener buffer are both reused on every run, so no new lists are
    /// allocated for each change.
    /// </summary>
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldBadgeAnyContDirtyListener> _listenerBuffer;

    public WorldBadgeAnyContDirtyEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldBadgeAnyContDirtyListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldBadgeAnyContDirtyListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldBadgeContDirty.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Entities that lost the component before this system ran are dropped here and are not
        // reported.
        return entity.hasWorldBadgeContDirty;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldBadgeContDirty;

            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(l.worldBadgeAnyContDirtyListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    // comp was read once before the loops, so every listener on every listener
                    // entity receives the same Value for e.
                    listener.OnWorldBadgeAnyContDirty(e, comp.Value);
                }
            }
        }
    }
}
