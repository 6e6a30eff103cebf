/*
 * Reports each entity that gains WorldContOpenQuestPoint to all listeners on every entity in the
 * WorldContOpenAnyQuestPointListener group, passing the entity and its Value. With two changed
 * entities and one listener entity holding three listeners, there are six calls. With an empty
 * group there are none.
 */
using System.Collections.Generic;
using Entitas;
using World.ContOpen;

public sealed class WorldContOpenAnyQuestPointEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldContOpenAnyQuestPointListener> _listenerBuffer;

    public WorldContOpenAnyQuestPointEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldContOpenAnyQuestPointListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldContOpenAnyQuestPointListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldContOpenQuestPoint.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Entities whose component was removed after collection and before Execute are filtered
        // out.
        return entity.hasWorldContOpenQuestPoint;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldContOpenQuestPoint;

            // The group's current members are copied into the reused entity buffer before the loop
            // runs.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // A copied list protects the iteration against changes that callbacks make to the
                // listeners.
                _listenerBuffer.AddRange(l.worldContOpenAnyQuestPointListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldContOpenAnyQuestPoint(e, comp.Value);
                }
            }
        }
    }
}
