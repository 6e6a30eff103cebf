using System.Collections.Generic;
using Entitas;
using World.Event;

/// <summary>
/// Broadcasts loading-window opens to all any-open listener entities, passing OpenerID and
/// FullCover.
/// </summary>
public sealed class WorldEventAnyOpenLoadingWindowEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<WorldEntity> _entityBuffer;
    private readonly List<IWorldEventAnyOpenLoadingWindowListener> _listenerBuffer;

    public WorldEventAnyOpenLoadingWindowEventSystem(IContext<WorldEntity> context) : base(context)
    {
        // The group tracks entities as they gain or lose the listener component, so it is built
        // only once here.
        _listeners = context.GetGroup(WorldMatcher.WorldEventAnyOpenLoadingWindowListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldEventAnyOpenLoadingWindowListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEventOpenLoadingWindow.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        return entity.hasWorldEventOpenLoadingWindow;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEventOpenLoadingWindow;
            foreach (var entity in _listeners.GetEntities(_entityBuffer))
            {
                // Cleared for each listener entity so lists from different entities never mix.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(entity.worldEventAnyOpenLoadingWindowListener.value);
                foreach (var listener in _listenerBuffer)
                    listener.OnWorldEventAnyOpenLoadingWindow(e, component.OpenerID, component.FullCover);
            }
        }
    }
}
