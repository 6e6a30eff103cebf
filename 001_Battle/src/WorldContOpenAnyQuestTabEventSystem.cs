/*
 * Forwards each addition of WorldContOpenQuestTab to every listener on each entity in the
 * WorldContOpenAnyQuestTabListener group, giving the changed entity and its Value. Listener
 * entities are looked up again for every changed entity, so none need to be linked to the entity
 * that changed.
 */
using System.Collections.Generic;
using Entitas;
using World.ContOpen;

public sealed class WorldContOpenAnyQuestTabEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldContOpenAnyQuestTabListener> _listenerBuffer;

    public WorldContOpenAnyQuestTabEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldContOpenAnyQuestTabListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldContOpenAnyQuestTabListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldContOpenQuestTab.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // A collected entity that lost WorldContOpenQuestTab before Execute runs is not reported.
        return entity.hasWorldContOpenQuestTab;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldContOpenQuestTab;

            // GetEntities refills _entityBuffer with the group's members, and that list is reused
            // between passes.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The listeners are snapshotted, so a callback that alters the list does not break
                // the iteration.
                _listenerBuffer.AddRange(l.worldContOpenAnyQuestTabListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldContOpenAnyQuestTab(e, comp.Value);
                }
            }
        }
    }
}
