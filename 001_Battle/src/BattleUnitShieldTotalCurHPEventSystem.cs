/*
 * Sends each newly added BattleUnitShieldTotalCurHP Value to the listeners registered on the same
 * entity's BattleUnitShieldTotalCurHPListener component. The collector gathers entities between
 * runs, and Filter rechecks both components when the system executes. An entity whose listener
 * component was removed in the meantime gets no call.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitShieldTotalCurHPEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitShieldTotalCurHPListener> _listenerBuffer;

    public BattleUnitShieldTotalCurHPEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitShieldTotalCurHPListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitShieldTotalCurHP.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitShieldTotalCurHP && entity.hasBattleUnitShieldTotalCurHPListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitShieldTotalCurHP;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitShieldTotalCurHPListener.value);
            // Called once per listener in stored order. An empty listener collection leaves the
            // buffer empty, so no calls are made.
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitShieldTotalCurHP(entity, evtComponent.Value);
            }
        }
    }
}
