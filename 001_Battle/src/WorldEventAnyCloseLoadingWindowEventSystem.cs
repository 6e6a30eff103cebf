using System.Collections.Generic;
using Entitas;
using World.Event;

/// <summary>
/// Broadcasts a loading-window close to all any-listener entities. Each call gets the changed
/// entity and its OpenerID.
/// </summary>
public sealed class WorldEventAnyCloseLoadingWindowEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventAnyCloseLoadingWindowListener> _listenerBuffer;

    public WorldEventAnyCloseLoadingWindowEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldEventAnyCloseLoadingWindowListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventAnyCloseLoadingWindowListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventCloseLoadingWindow.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        return entity.hasWorldEventCloseLoadingWindow;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventCloseLoadingWindow;
            // Runs once per event: 2 events and 3 listener entities with one listener each give 6
            // calls.
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                // Copied before calling because a listener may change this list during the call.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventAnyCloseLoadingWindowListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventAnyCloseLoadingWindow(e, component.OpenerID);
            }
        }
    }
}
