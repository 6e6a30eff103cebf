/*
 * Fans out the value of each added WorldUserChatChannerNo to all listeners on every entity in the
 * WorldUserAnyChatChannerNoListener group, whichever entity changed. Execute loops over the
 * changed entities, then over a snapshot of the listener entities, then over each listener
 * entity's copied list. When the group is empty, nothing is called. The field passed on is the
 * lowercase value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUserAnyChatChannerNoEventSystem : ReactiveSystem<WorldEntity> {

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldUserAnyChatChannerNoListener> _listenerBuffer;

    public WorldUserAnyChatChannerNoEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldUserAnyChatChannerNoListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldUserAnyChatChannerNoListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUserChatChannerNo.Added());
    }

    /// <summary>
    /// Only the changed component is checked, because the listeners sit on group members rather
    /// than on the changed entity.
    /// </summary>
    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUserChatChannerNo;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUserChatChannerNo;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldUserAnyChatChannerNoListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldUserAnyChatChannerNo(e, component.value);
                }
            }
        }
    }
}
