/*
 * Broadcasts each addition of WorldChatGuid to all listeners on every entity in the
 * WorldChatAnyGuidListener group, passing the changed entity and its Value. When no entity is in
 * the listener group, the inner loop does not run and nothing is called.
 */
using System.Collections.Generic;
using Entitas;
using World.Chat;

public sealed class WorldChatAnyGuidEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<WorldEntity> _entityBuffer;
    private readonly IGroup<WorldEntity> _listeners;
    private readonly List<IWorldChatAnyGuidListener> _listenerBuffer;

    public WorldChatAnyGuidEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listeners = context.GetGroup(WorldMatcher.WorldChatAnyGuidListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldChatAnyGuidListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldChatGuid.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Entities that no longer carry the component at execution time are filtered out.
        return entity.hasWorldChatGuid;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var comp = e.worldChatGuid;

            // The group's current members are copied into the reused _entityBuffer before they are
            // iterated.
            foreach (var l in _listeners.GetEntities(_entityBuffer))
            {
                _listenerBuffer.Clear();
                // A snapshot of the listeners is taken, so a callback that edits this list does
                // not break the iteration.
                _listenerBuffer.AddRange(l.worldChatAnyGuidListener.value);
                foreach (var listener in _listenerBuffer)
                {
                    listener.OnWorldChatAnyGuid(e, comp.Value);
                }
            }
        }
    }
}
