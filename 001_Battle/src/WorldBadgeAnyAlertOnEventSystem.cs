/*
 * Sends each addition of the WorldBadgeAlertOn component to every listener on every entity in the
 * WorldBadgeAnyAlertOnListener group, along with the changed entity and its Value. The calls fan
 * out per changed entity and per listener entity. With two changed entities and three listener
 * entities holding one listener each, there are six calls.
 */
using System.Collections.Generic;
using Entitas;
using World.Badge;

public sealed class WorldBadgeAnyAlertOnEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldBadgeAnyAlertOnListener> _listenerBuffer;

    public WorldBadgeAnyAlertOnEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldBadgeAnyAlertOnListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldBadgeAnyAlertOnListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldBadgeAlertOn.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Entities gathered since the last run are checked again here, so one that lost the
        // component before Execute is skipped.
        return entity.hasWorldBadgeAlertOn;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldBadgeAlertOn;

            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // The listeners are copied into a reused buffer, so a callback that changes this
                // listener list does not disturb the loop below.
                _listenerBuffer.AddRange(l.worldBadgeAnyAlertOnListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldBadgeAnyAlertOn(e, comp.Value);
                }
            }
        }
    }
}
