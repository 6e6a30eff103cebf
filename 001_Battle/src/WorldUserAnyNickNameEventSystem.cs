/*
 * Reacts to nickname components being added or replaced in the world context and passes the new
 * value, with the entity that carries it, to every nickname listener.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyNickNameEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyNickNameListener> _listenerBuffer;

    public WorldUserAnyNickNameEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyNickNameListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyNickNameListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserNickName.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserNickName;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            // Listeners get both the entity and its value, so a listener can tell which entity
            // changed as well as what it changed to.
            var component = e.worldUserNickName;
            // Every listener entity is visited for every changed entity, so a listener hears about
            // nicknames on all entities, not only its own.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyNickNameListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyNickName(e, component.Value);
                }
            }
        }
    }
}
