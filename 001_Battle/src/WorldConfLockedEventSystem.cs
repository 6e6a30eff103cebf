/*
 * Calls the listeners stored on an entity itself when that entity gains WorldConfLocked, passing
 * the entity and its Value. No listener group is used, so other entities' listeners are never
 * told.
 */
using System.Collections.Generic;
using Entitas;
using World.Conf;

public sealed class WorldConfLockedEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldConfLockedListener> _listenerBuffer;

    public WorldConfLockedEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldConfLockedListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldConfLocked.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Both components are required. An entity without its own WorldConfLockedListener is
        // dropped, so adding WorldConfLocked alone notifies nobody.
        return entity.hasWorldConfLocked && entity.hasWorldConfLockedListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldConfLocked;

            _listenerBuffer.Clear();
            // A buffered copy lets a callback change this listener list without breaking the loop.
            _listenerBuffer.AddRange(e.worldConfLockedListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnWorldConfLocked(e, comp.Value);
            }
        }
    }
}
