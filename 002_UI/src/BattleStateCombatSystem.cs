/*
 * Decides each frame, while the battle is in combat, whether the fight has ended and requests the
 * next state. The base Execute reads the unique state entity and calls the virtual Process only
 * while isBtlMgrStateCombat is set, which the combat on-enter system sets and the on-exit system
 * clears. Transitions written from COMBAT carry zero delay, so the on-exit system's filter accepts
 * them at once. Several modes keep the base rules; idle and the incident modes override Process,
 * and the incident ones only ever lead to victory.
 */
using Entitas;

public class BattleStateCombatSystem : IExecuteSystem {

	protected readonly BattleManagerContext _battleManagerContext;

	/// <summary>
	/// Protected, so only the mode subclasses are built.
	/// </summary>
	protected BattleStateCombatSystem(BattleManagerContext battleManagerContext)
	{
		_battleManagerContext = battleManagerContext;
	}

	public virtual void Execute() {
    	var btlMgrEntity = _battleManagerContext.btlMgrStateEntity;
		// Outside combat nothing is checked, so end conditions cannot fire during other states.
		if (!btlMgrEntity.isBtlMgrStateCombat) { return; }
		Process(btlMgrEntity);
	}

    protected virtual void Process(BattleManagerEntity e) {
        // The order of checks sets priority: an empty enemy side wins even when the user side is
        // empty too.
        if (_battleManagerContext.btlMgrUnitEnteredCount.Value[GameEnums.TeamType.Enemy] == 0) {
            TransitToVictoryState(e);
        }
        else if (_battleManagerContext.btlMgrUnitEnteredCount.Value[GameEnums.TeamType.User] == 0) {
            // With no user units left, a started story turns the loss into a victory.
            if (_battleManagerContext.btlMgrStateEntity.hasBtlMgrStoryStarted)
                TransitToVictoryState(e);
            else {
                TransitToDefeatState(e, GameEnums.BattleDefeatType.aceHP);
                // Besides the state change, a new manager entity records the battle name and
                // defeat reason in a BtlMgrProxyBattleDefeated component.
                _battleManagerContext.CreateEntity().ReplaceBtlMgrProxyBattleDefeated(_battleManagerContext.battleName.Value, GameEnums.BattleDefeatType.aceHP);
            }
        }
		else if (_battleManagerContext.hasBtlMgrTimeLimit && _battleManagerContext.btlMgrTimeLimit.Value <= 0) {
			TransitToDefeatState(e, GameEnums.BattleDefeatType.timeout);
			_battleManagerContext.CreateEntity().ReplaceBtlMgrProxyBattleDefeated(_battleManagerContext.battleName.Value, GameEnums.BattleDefeatType.timeout);
		}
	}

	protected void TransitToVictoryState(BattleManagerEntity e) {
		e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.COMBAT, GameEnums.BattleState.VICTORY, 0);
	}

	/// <summary>
	/// Defeat writes both the transition and a BtlMgrTransitToDefeat component carrying the reason;
	/// victory writes only the transition.
	/// </summary>
	private void TransitToDefeatState(BattleManagerEntity e, GameEnums.BattleDefeatType defeatType) {
		e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.COMBAT, GameEnums.BattleState.DEFEAT, 0);
		e.ReplaceBtlMgrTransitToDefeat(defeatType);
	}

}

/// <summary>
/// The main, arena, eclipse, clash, assault, abyss and nightmare systems add nothing and use the
/// base rules unchanged.
/// </summary>
public class MainBattleStateCombatSystem : BattleStateCombatSystem {
	public MainBattleStateCombatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{		
	}
	
}

public class IdleBattleStateCombatSystem : BattleStateCombatSystem {
	public IdleBattleStateCombatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}

	/// <summary>
	/// The idle battle has no victory or defeat: a wave won or lost restarts it (Restart, then Ready builds the zone's wave anew).
	/// </summary>
	protected override void Process(BattleManagerEntity e) {
		var count = _battleManagerContext.btlMgrUnitEnteredCount.Value;
		// No time limit is checked here; only an empty side restarts the wave.
		if (count[GameEnums.TeamType.Enemy] == 0 || count[GameEnums.TeamType.User] == 0)
			e.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Combat, GameEnums.BattleState.Restart, 0);
	}
}

public class ArenaBattleStateCombatSystem : BattleStateCombatSystem {
	public ArenaBattleStateCombatSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
	{
	}
}

public class EclipseBattleStateCombatSystem : BattleStateCombatSystem
{
    public EclipseBattleStateCombatSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
    }
}

public class ClashBattleStateCombatSystem : BattleStateCombatSystem
{
	public ClashBattleStateCombatSystem(BattleManagerContext battleManagerContext)
		: base(battleManagerContext)
	{
	}
}

public class AssaultBattleStateCombatSystem : BattleStateCombatSystem
{
	public AssaultBattleStateCombatSystem(BattleManagerContext battleManagerContext)
		: base(battleManagerContext)
	{
	}
}

public class AbyssBattleStateCombatSystem : BattleStateCombatSystem
{
	public AbyssBattleStateCombatSystem(BattleManagerContext battleManagerContext)
		: base(battleManagerContext)
	{
	}
}

public class IncidentGoldBattleStateCombatSystem : BattleStateCombatSystem
{
    public IncidentGoldBattleStateCombatSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
    }

    protected override void Process(BattleManagerEntity e)
    {
        // The three checks are not chained with else or return, so several can hold in one frame.
        // Each writes the same victory transition, so the outcome is the same.
        if (_battleManagerContext.btlMgrUnitEnteredCount.Value[GameEnums.TeamType.User] == 0)
        {
            TransitToVictoryState(e);
        }
        if (_battleManagerContext.btlMgrUnitEnteredCount.Value[GameEnums.TeamType.Enemy] == 0)
        {
            TransitToVictoryState(e);
        }
        if (_battleManagerContext.hasBtlMgrTimeLimit && _battleManagerContext.btlMgrTimeLimit.Value <= 0)
        {
            TransitToVictoryState(e);
        }
    }
}

public class IncidentCrystalBattleStateCombatSystem : BattleStateCombatSystem
{
    public IncidentCrystalBattleStateCombatSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
    }

    protected override void Process(BattleManagerEntity e)
    {
        var roomID = _battleManagerContext.btlMgrRoomInfo.RoomID;
        // Incident data is fetched by room id on every combat frame.
        var slimeSpawnTable = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>(roomID).SpawnTable;
        int spawnedCount = _battleManagerContext.btlMgrIncidentSlimeCount.Value;
        // Victory comes once the step containing the current spawned slime count is the table's
        // last step. Each check returns, so only the first condition that holds writes a
        // transition.
        if (slimeSpawnTable.GetStepForValue(spawnedCount).index == slimeSpawnTable.GetLastStep().index)
        {
            TransitToVictoryState(e);
            return;
        }
        if (_battleManagerContext.btlMgrUnitEnteredCount.Value[GameEnums.TeamType.User] == 0)
        {
            TransitToVictoryState(e);
            return;
        }
        if (_battleManagerContext.hasBtlMgrTimeLimit && _battleManagerContext.btlMgrTimeLimit.Value <= 0)
        {
            TransitToVictoryState(e);
            return;
        }
    }
}

public class IncidentEssenceBattleStateCombatSystem : BattleStateCombatSystem
{
    public IncidentEssenceBattleStateCombatSystem(BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
    }

    protected override void Process(BattleManagerEntity e)
    {
        // Victory comes when IsUnitLeftCountAllZero reports true, when the portal flag is set, or
        // on timeout; this mode has no defeat outcome.
        if (_battleManagerContext.btlMgrIncidentDefGroupIndexUnitLeftCount.IsUnitLeftCountAllZero()) {
            TransitToVictoryState(e);
            return;
        }
        if (_battleManagerContext.isBtlMgrIncidentDefPortalDestroyed) {
            TransitToVictoryState(e);
            return;
        }
        if (_battleManagerContext.hasBtlMgrTimeLimit && _battleManagerContext.btlMgrTimeLimit.Value <= 0)
        {
            TransitToVictoryState(e);
            return;
        }
    }
}

public class NightmareBattleStateCombatSystem : BattleStateCombatSystem
{
	public NightmareBattleStateCombatSystem(BattleManagerContext battleManagerContext)
		: base(battleManagerContext)
	{
	}

}
