/*
 * Forwards a pending story finish to every registered listener whenever a battle manager entity
 * gains the BtlMgrEventStoryFinishPending component. Triggered entities are filtered again at run
 * time, and then each one's StoryID is passed, together with the entity, to all listeners stored
 * on the listener entities.
 */
using System.Collections.Generic;
using Entitas;

public sealed class BtlMgrEventAnyStoryFinishPendingEventSystem : ReactiveSystem<BattleManagerEntity> {

    readonly IGroup<BattleManagerEntity> _listeners;
    readonly List<BattleManagerEntity> _entityBuffer;
    readonly List<IBtlMgrEventAnyStoryFinishPendingListener> _listenerBuffer;

    public BtlMgrEventAnyStoryFinishPendingEventSystem(IContext<BattleManagerEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleManagerMatcher.BtlMgrEventAnyStoryFinishPendingListener);
        _entityBuffer = new List<BattleManagerEntity>();
        _listenerBuffer = new List<IBtlMgrEventAnyStoryFinishPendingListener>();
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrEventStoryFinishPending.Added());
    }

    protected override bool Filter(BattleManagerEntity entity) {
        return entity.hasBtlMgrEventStoryFinishPending;
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per triggering entity and is used for every listener
            // entity, so all callbacks for that entity get the StoryID it holds when the system
            // runs.
            var component = e.btlMgrEventStoryFinishPending;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.btlMgrEventAnyStoryFinishPendingListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBtlMgrEventAnyStoryFinishPending(e, component.StoryID);
                }
            }
        }
    }
}
