/*
 * Delivers each newly added BattleUnitMoveSpeedRate Value to the listeners on the same entity's
 * BattleUnitMoveSpeedRateListener component. Entities are collected on addition and kept by Filter
 * only if both components are present. Each listener is called once per collected entity.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitMoveSpeedRateEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitMoveSpeedRateListener> _listenerBuffer;

    public BattleUnitMoveSpeedRateEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitMoveSpeedRateListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitMoveSpeedRate.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitMoveSpeedRate && entity.hasBattleUnitMoveSpeedRateListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitMoveSpeedRate;
            // The buffer is shared across the batch, so it must be emptied for each entity or
            // earlier entities' listeners would be called again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitMoveSpeedRateListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitMoveSpeedRate(entity, evtComponent.Value);
            }
        }
    }
}
