/*
 * Notifies an entity's own listeners when it gains a BattleUnitD9ReturnPosition component, passing
 * the D9UnitEid and OwnerUnitEid ids it holds. An entity without a
 * BattleUnitD9ReturnPositionListener component is filtered out, so the event reaches only
 * listeners registered on that same entity. Listeners run in the order stored in the listener
 * component.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitD9ReturnPositionEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitD9ReturnPositionListener> _listenerBuffer;

    public BattleUnitD9ReturnPositionEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitD9ReturnPositionListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitD9ReturnPosition.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitD9ReturnPosition && entity.hasBattleUnitD9ReturnPositionListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            // Read once so every listener of this entity gets the same pair of ids.
            var evtComponent = entity.battleUnitD9ReturnPosition;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitD9ReturnPositionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitD9ReturnPosition(entity, evtComponent.D9UnitEid, evtComponent.OwnerUnitEid);
            }
        }
    }
}
