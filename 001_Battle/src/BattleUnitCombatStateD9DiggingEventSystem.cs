/*
 * Notifies an entity's own listeners when the BattleUnitCombatStateD9Digging flag is set on it.
 * Because the component is a flag, Filter tests isBattleUnitCombatStateD9Digging rather than a has
 * check, and the callback receives only the entity.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitCombatStateD9DiggingEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitCombatStateD9DiggingListener> _listenerBuffer;

    public BattleUnitCombatStateD9DiggingEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitCombatStateD9DiggingListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateD9Digging.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // An entity whose flag was cleared again before this system runs is excluded, even though
        // the collector recorded the addition.
        return entity.isBattleUnitCombatStateD9Digging && entity.hasBattleUnitCombatStateD9DiggingListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitCombatStateD9DiggingListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitCombatStateD9Digging(entity);
            }
        }
    }
}
