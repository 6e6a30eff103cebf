/*
 * Calls the listeners stored on the same entity when it gains WorldContOpenAsmtCount, passing the
 * entity along with the component's CurrCnt and MaxCnt. Only the entity's own listeners are told,
 * because no listener group is consulted.
 */
using System.Collections.Generic;
using Entitas;
using World.ContOpen;

public sealed class WorldContOpenAsmtCountEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldContOpenAsmtCountListener> _listenerBuffer;

    public WorldContOpenAsmtCountEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldContOpenAsmtCountListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldContOpenAsmtCount.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Both the component and the entity's own WorldContOpenAsmtCountListener must be present,
        // otherwise the entity is skipped.
        return entity.hasWorldContOpenAsmtCount && entity.hasWorldContOpenAsmtCountListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldContOpenAsmtCount;

            _listenerBuffer.Clear();
            // The listeners are copied first, so a callback that changes this list does not
            // disturb the loop.
            _listenerBuffer.AddRange(e.worldContOpenAsmtCountListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnWorldContOpenAsmtCount(e, comp.CurrCnt, comp.MaxCnt);
            }
        }
    }
}
