/*
 * Announces protector instances: each entity that gains BattleProtectorInst is passed, with owner,
 * maximum protect count and duration, to all listeners gathered from every entity in the protector
 * any-listener group.
 */
using Entitas;
public sealed class BattleAnyProtectorInstEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleAnyProtectorInstListener> _listenerBuffer;

    public BattleAnyProtectorInstEventSystem(IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleAnyProtectorInstListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleAnyProtectorInstListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Fires when the component is added to an entity; such entities are collected until the
        // next Execute and handed over as one batch.
        return context.CreateCollector(BattleMatcher.BattleProtectorInst.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleProtectorInst;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleProtectorInst;
            // With no listener entities the snapshot is empty and nothing is called, but the
            // collected entities are still consumed.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleAnyProtectorInstListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleAnyProtectorInst(e, component.OwnerEID, component.MaxProtectCount, component.Duration);
                }
            }
        }
    }
}
