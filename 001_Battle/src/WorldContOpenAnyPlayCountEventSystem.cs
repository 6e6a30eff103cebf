/*
 * Sends each addition of WorldContOpenPlayCount to every listener held by any entity in the
 * WorldContOpenAnyPlayCountListener group, with the changed entity and its Value. Because the
 * listeners come from a group and not from the changed entity, one listener entity observes the
 * component on all entities.
 */
using System.Collections.Generic;
using Entitas;
using World.ContOpen;

public sealed class WorldContOpenAnyPlayCountEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldContOpenAnyPlayCountListener> _listenerBuffer;

    public WorldContOpenAnyPlayCountEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldContOpenAnyPlayCountListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldContOpenAnyPlayCountListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldContOpenPlayCount.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // A collected entity is processed only if it still has the component when Execute runs.
        return entity.hasWorldContOpenPlayCount;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldContOpenPlayCount;

            // _entityBuffer is refilled from the group on each pass, so it reflects the listener
            // entities present at that moment.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The listeners are copied into the reused buffer, so a callback that modifies the
                // list does not break the loop.
                _listenerBuffer.AddRange(l.worldContOpenAnyPlayCountListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldContOpenAnyPlayCount(e, comp.Value);
                }
            }
        }
    }
}
