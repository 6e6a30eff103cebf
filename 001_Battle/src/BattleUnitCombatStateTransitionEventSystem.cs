/*
 * Reports combat-state transitions to an entity's own listeners. When a
 * BattleUnitCombatStateTransition component is added, each listener receives the entity with the
 * component's TransitFrom and TransitTo values. Filter requires the entity to still hold both the
 * component and a BattleUnitCombatStateTransitionListener component when the system runs.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitCombatStateTransitionEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitCombatStateTransitionListener> _listenerBuffer;

    public BattleUnitCombatStateTransitionEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitCombatStateTransitionListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleUnitCombatStateTransition && entity.hasBattleUnitCombatStateTransitionListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            // The collector keeps each entity only once. If the component changes several times
            // between runs, only its latest TransitFrom and TransitTo pair is delivered.
            var evtComponent = entity.battleUnitCombatStateTransition;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(entity.battleUnitCombatStateTransitionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitCombatStateTransition(entity, evtComponent.TransitFrom, evtComponent.TransitTo);
            }
        }
    }
}
