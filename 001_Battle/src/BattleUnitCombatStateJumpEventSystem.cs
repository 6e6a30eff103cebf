/*
 * Calls the listeners on an entity's own BattleUnitCombatStateJumpListener component whenever the
 * BattleUnitCombatStateJump flag is set on that entity, passing only the entity. Collection,
 * filtering and dispatch follow the reactive order, with one shared listener buffer refilled for
 * each entity.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleUnitCombatStateJumpEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly List<IBattleUnitCombatStateJumpListener> _listenerBuffer;

    public BattleUnitCombatStateJumpEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new List<IBattleUnitCombatStateJumpListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitCombatStateJump.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.isBattleUnitCombatStateJump && entity.hasBattleUnitCombatStateJumpListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            _listenerBuffer.Clear();
            // Copying first means a callback that registers or removes listeners affects later
            // dispatches, not the loop in progress.
            _listenerBuffer.AddRange(entity.battleUnitCombatStateJumpListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleUnitCombatStateJump(entity);
            }
        }
    }
}
