/*
 * Passes each addition of WorldContOpenAsmtMisCnt, with its Value and the changed entity, to all
 * listeners on every entity of the WorldContOpenAnyAsmtMisCntListener group. When three entities
 * gain the component in one frame and one listener entity holds two listeners, the result is six
 * calls.
 */
using System.Collections.Generic;
using Entitas;
using World.ContOpen;

public sealed class WorldContOpenAnyAsmtMisCntEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldContOpenAnyAsmtMisCntListener> _listenerBuffer;

    public WorldContOpenAnyAsmtMisCntEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldContOpenAnyAsmtMisCntListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldContOpenAnyAsmtMisCntListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldContOpenAsmtMisCnt.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // The component is checked again at execution time, so entities that lost it after being
        // collected are skipped.
        return entity.hasWorldContOpenAsmtMisCnt;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldContOpenAsmtMisCnt;

            // The group's current members are loaded into the shared buffer on each pass.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // Copying the listeners makes the loop immune to changes a callback makes to this
                // list.
                _listenerBuffer.AddRange(l.worldContOpenAnyAsmtMisCntListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldContOpenAnyAsmtMisCnt(e, comp.Value);
                }
            }
        }
    }
}
