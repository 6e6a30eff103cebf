/*
 * Reacts when an entity gains ReadyToDeactivate. It clears that flag and destroys every
 * battle-manager entity that is not marked DontDestroyOnReset, so only the entries set up to
 * persist survive the reset.
 */
using System.Collections.Generic;
using Entitas;

public class BattleManagerDeactivateSystem : ReactiveSystem<BattleManagerEntity> {
    readonly BattleManagerContext _battleManagerContext;

    public BattleManagerDeactivateSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        _battleManagerContext = battleManagerContext;
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(IContext<BattleManagerEntity> context) {
        return context.CreateCollector(BattleManagerMatcher.ReadyToDeactivate);
    }

    protected override bool Filter(BattleManagerEntity entity) {
        return entity.isReadyToDeactivate;
    }

    protected override void Execute(List<BattleManagerEntity> entities) {
        // The flag is cleared before the sweep, so a persisting entity that carries it does not
        // keep it and trigger this reset again.
        entities.SingleEntity().isReadyToDeactivate = false;

        foreach (var e in _battleManagerContext.GetEntities()) {
            if (!e.isDontDestroyOnReset) {
                e.Destroy();
            }
        }
    }
}
