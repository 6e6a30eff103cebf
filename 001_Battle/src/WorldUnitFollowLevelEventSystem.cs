/*
 * Forwards the Value of an added WorldUnitFollowLevel to the listeners stored on that same entity.
 * One listener buffer is shared by all entities and reused on each run, so Execute clears it
 * before copying each entity's list.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitFollowLevelEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitFollowLevelListener> _listenerBuffer;

    public WorldUnitFollowLevelEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitFollowLevelListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitFollowLevel.Added());
    }

    /// <summary>
    /// Both components are required, so an entity with a level but no listeners produces no calls.
    /// </summary>
    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitFollowLevel && entity.hasWorldUnitFollowLevelListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitFollowLevel;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldUnitFollowLevelListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitFollowLevel(e, component.Value);
            }
        }
    }
}
