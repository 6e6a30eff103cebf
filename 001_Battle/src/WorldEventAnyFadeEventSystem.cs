using System.Collections.Generic;
using Entitas;
using World.Event;

/// <summary>
/// Broadcasts fade events to all any-fade listener entities, passing FadeOut and BattleName.
/// </summary>
public sealed class WorldEventAnyFadeEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventAnyFadeListener> _listenerBuffer;

    public WorldEventAnyFadeEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventAnyFadeListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventAnyFadeListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventFade.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // The event entity itself needs no listener; the group supplies the receivers.
        return entity.hasWorldEventFade;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventFade;
            // Listener entities are fetched again for each event into a reused buffer, so no list
            // is allocated per call.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventAnyFadeListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventAnyFade(e, component.FadeOut, component.BattleName);
            }
        }
    }
}
