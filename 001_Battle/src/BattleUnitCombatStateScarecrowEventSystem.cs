/*
 * Dispatches to an entity's own listeners when the BattleUnitCombatStateScarecrow flag is turned
 * on for it. Only entities that still carry both the flag and a
 * BattleUnitCombatStateScarecrowListener component at execution time reach Execute. Each listener
 * is then called once per collected entity, with no extra data.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitCombatStateScarecrowEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitCombatStateScarecrowListener> _listenerBuffer;

    public BattleUnitCombatStateScarecrowEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitCombatStateScarecrowListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateScarecrow.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.isBattleUnitCombatStateScarecrow && entity.hasBattleUnitCombatStateScarecrowListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            // Emptied first so the shared buffer holds only this entity's listeners.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitCombatStateScarecrowListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitCombatStateScarecrow(entity);
            }
        }
    }
}
