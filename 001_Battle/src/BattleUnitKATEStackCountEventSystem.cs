/*
 * Passes each new BattleUnitKATEStackCount Value to the listeners attached to the same entity's
 * BattleUnitKATEStackCountListener component. Additions are collected between runs and rechecked
 * by Filter, so an entity reaches Execute only if it holds both components at that moment.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitKATEStackCountEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitKATEStackCountListener> _listenerBuffer;

    public BattleUnitKATEStackCountEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitKATEStackCountListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitKATEStackCount.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitKATEStackCount && entity.hasBattleUnitKATEStackCountListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleUnitKATEStackCount;
            _listenerBuffer.Clear();
            // Copying into the shared buffer lets a listener change the entity's listener
            // collection mid-dispatch without disturbing this loop.
            _listenerBuffer.AddRange(entity.battleUnitKATEStackCountListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitKATEStackCount(entity, evtComponent.Value);
            }
        }
    }
}
