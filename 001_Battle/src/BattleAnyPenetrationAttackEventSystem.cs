/*
 * Relays penetration attacks: an entity gaining BattlePenetrationAttack is announced, with its
 * HitUnitEIDs, to every listener on every entity holding the penetration any-listener component.
 */
using Entitas;
public sealed class BattleAnyPenetrationAttackEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleAnyPenetrationAttackListener> _listenerBuffer;

    public BattleAnyPenetrationAttackEventSystem(IContext<BattleEntity> context) : base(context) {
        // Group membership is what registers a listener entity; the group updates itself as
        // components come and go.
        _listeners = context.GetGroup(BattleMatcher.BattleAnyPenetrationAttackListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleAnyPenetrationAttackListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattlePenetrationAttack.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Guards against the component being removed between trigger and Execute.
        return entity.hasBattlePenetrationAttack;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battlePenetrationAttack;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copied before iterating so a listener's own subscribe or unsubscribe cannot
                // alter the list being walked.
                _listenerBuffer.AddRange(listenerEntity.battleAnyPenetrationAttackListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleAnyPenetrationAttack(e, component.HitUnitEIDs);
                }
            }
        }
    }
}
