/*
 * Notifies an entity's own listeners when its BattleUnitSHI_YANNormalAttackDeliver component is
 * removed. The collector watches removals instead of additions, and Filter negates the has check,
 * so an entity that got the component back before this run is skipped. No component data is passed
 * because the component is already gone.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitSHI_YANNormalAttackDeliverRemovedEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitSHI_YANNormalAttackDeliverRemovedListener> _listenerBuffer;

    public BattleUnitSHI_YANNormalAttackDeliverRemovedEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitSHI_YANNormalAttackDeliverRemovedListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitSHI_YANNormalAttackDeliver.Removed());
    }

    protected override bool Filter(BattleEntity entity) {
        return !entity.hasBattleUnitSHI_YANNormalAttackDeliver && entity.hasBattleUnitSHI_YANNormalAttackDeliverRemovedListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            // Uses only the listener component, which must still be present after the removal for
            // the entity to pass Filter.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitSHI_YANNormalAttackDeliverRemovedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitSHI_YANNormalAttackDeliverRemoved(entity);
            }
        }
    }
}
