/*
 * Delivers each addition of WorldBadgeContNum to every listener found on any entity of the
 * WorldBadgeAnyContNumListener group, with the changed entity and its Value. Suppose one entity
 * gains the component while entity A holds two listeners and entity B holds one. Then Execute
 * makes three calls in total.
 */
using System.Collections.Generic;
using Entitas;
using World.Badge;

public sealed class WorldBadgeAnyContNumEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldBadgeAnyContNumListener> _listenerBuffer;

    public WorldBadgeAnyContNumEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldBadgeAnyContNumListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldBadgeAnyContNumListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldBadgeContNum.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // A collected entity counts only if it still has the component when Execute runs.
        return entity.hasWorldBadgeContNum;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldBadgeContNum;

            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // Copying into a buffer keeps the loop stable if a listener changes its own
                // listener list.
                _listenerBuffer.AddRange(l.worldBadgeAnyContNumListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldBadgeAnyContNum(e, comp.Value);
                }
            }
        }
    }
}
