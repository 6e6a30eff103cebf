/*
 * Hands the List from a newly added BattleUnitShieldEIDs component to each listener on the same
 * entity's BattleUnitShieldEIDsListener component. Entities are collected on addition and kept
 * only when both components are still present at execution.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitShieldEIDsEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitShieldEIDsListener> _listenerBuffer;

    public BattleUnitShieldEIDsEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitShieldEIDsListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitShieldEIDs.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitShieldEIDs && entity.hasBattleUnitShieldEIDsListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitShieldEIDs;
            _listenerBuffer.Clear();
            // Refilled for each entity from that entity's own listener component, so listeners
            // registered on other shield-holding entities are not called.
            _listenerBuffer.AddRange(entity.battleUnitShieldEIDsListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitShieldEIDs(entity, evtComponent.List);
            }
        }
    }
}
