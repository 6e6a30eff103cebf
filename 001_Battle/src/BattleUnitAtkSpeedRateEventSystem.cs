/*
 * Calls the listeners attached to an entity's own BattleUnitAtkSpeedRateListener component when
 * that entity gains a BattleUnitAtkSpeedRate component, passing the rate Value. Filter requires
 * both components at execution time, so entities without their own listeners are skipped.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitAtkSpeedRateEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitAtkSpeedRateListener> _listenerBuffer;

    public BattleUnitAtkSpeedRateEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitAtkSpeedRateListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitAtkSpeedRate.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitAtkSpeedRate && entity.hasBattleUnitAtkSpeedRateListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitAtkSpeedRate;
            // Cleared per entity because one buffer is shared across the whole batch; without
            // this, listeners of earlier entities would be called again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitAtkSpeedRateListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitAtkSpeedRate(entity, evtComponent.Value);
            }
        }
    }
}
