/*
 * Moves the battle from the continue state back to combat. On each frame while
 * isBtlMgrStateContinue is set, Process requests a CONTINUE to COMBAT transition with no delay,
 * and the combat on-enter system picks it up.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;

public class BattleStateContinueSystem : IExecuteSystem {

	protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;
    protected IGroup<BattleEntity> _units;

    public BattleStateContinueSystem(BattleManagerContext battleManagerContext)
	{
		_battleManagerContext = battleManagerContext;
        _battleContext = Contexts.Battle(_battleManagerContext.battleName.Value);
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
	}

	public virtual void Execute() {
    	var btlMgrEntity = _battleManagerContext.btlMgrStateEntity;
		if (!btlMgrEntity.isBtlMgrStateContinue) { return; }
		Process(btlMgrEntity);
	}

    protected virtual void Process(BattleManagerEntity e) {
        // Entitas's Add throws if the component already exists, so nothing is added while any
        // transition is still on the entity.
        if (e.hasBtlMgrStateTransition) { return; }
        e.AddBtlMgrStateTransition(GameEnums.BattleState.CONTINUE, GameEnums.BattleState.COMBAT, 0);
    }
}
