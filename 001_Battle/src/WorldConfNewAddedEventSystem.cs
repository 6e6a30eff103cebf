/*
 * Notifies only the listeners attached to the same entity when it gains WorldConfNewAdded, handing
 * them the entity and the component's Value. Entities from other sources and listeners on other
 * entities play no part.
 */
using System.Collections.Generic;
using Entitas;
using World.Conf;

public sealed class WorldConfNewAddedEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldConfNewAddedListener> _listenerBuffer;

    public WorldConfNewAddedEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldConfNewAddedListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldConfNewAdded.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // If the entity has the component but no WorldConfNewAddedListener of its own, it is
        // skipped and nothing is called.
        return entity.hasWorldConfNewAdded && entity.hasWorldConfNewAddedListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldConfNewAdded;

            _listenerBuffer.Clear();
            // The listeners are copied first, so a callback that alters this entity's listener
            // list leaves the loop unaffected.
            _listenerBuffer.AddRange(e.worldConfNewAddedListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnWorldConfNewAdded(e, comp.Value);
            }
        }
    }
}
