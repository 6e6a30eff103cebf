/*
 * Forwards each addition of WorldBadgeContDefer to the listeners on every entity in the
 * WorldBadgeAnyContDeferListener group. A listener therefore hears about the component on any
 * entity, not only on its own. Each call gets the changed entity and the component's Value.
 */
using System.Collections.Generic;
using Entitas;
using World.Badge;

public sealed class WorldBadgeAnyContDeferEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldBadgeAnyContDeferListener> _listenerBuffer;

    public WorldBadgeAnyContDeferEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldBadgeAnyContDeferListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldBadgeAnyContDeferListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        // The collector holds entities between runs, and Execute receives only those gathered
        // since the previous run.
        return context.CreateCollector(WorldMatcher.WorldBadgeContDefer.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        return entity.hasWorldBadgeContDefer;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldBadgeContDefer;

            // GetEntities refills the shared _entityBuffer with the group's current members, so
            // listener entities added or removed since the component changed are taken into
            // account.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(l.worldBadgeAnyContDeferListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldBadgeAnyContDefer(e, comp.Value);
                }
            }
        }
    }
}
