/*
 * Notifies an entity's own listeners when it gains WorldContOpenAsmtState, passing the entity and
 * the component's AsmtState. Listeners on other entities are never called.
 */
using System.Collections.Generic;
using Entitas;
using World.ContOpen;

public sealed class WorldContOpenAsmtStateEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldContOpenAsmtStateListener> _listenerBuffer;

    public WorldContOpenAsmtStateEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldContOpenAsmtStateListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldContOpenAsmtState.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // An entity that has the component but lacks a WorldContOpenAsmtStateListener is filtered
        // out, so no call is made for it.
        return entity.hasWorldContOpenAsmtState && entity.hasWorldContOpenAsmtStateListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldContOpenAsmtState;

            _listenerBuffer.Clear();
            // A buffered copy keeps the loop valid if a callback changes the listener list.
            _listenerBuffer.AddRange(e.worldContOpenAsmtStateListener.value);
            foreach (var listener in _listenerBuffer)
            {
                listener.OnWorldContOpenAsmtState(e, comp.AsmtState);
            }
        }
    }
}
