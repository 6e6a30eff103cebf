/*
 * Gives each battle mode its start-up step, run once when the systems initialize. Each step turns
 * on the manager context's BtlMgrState flag and sets a transition from Initial with zero delay on
 * the shared state entity, so the matching on-enter system can act at once. It also flags that
 * entity DontDestroyOnReset and, in all but the Room step, records the mode's party type. The main
 * battle moves into Prepare and every other mode goes straight into Battle. Apart from Main and
 * Idle, each step first sets the flag to false, so setting it true again counts as a fresh change.
 */
using Entitas;
using UnityEngine;

/// <summary>
/// Turns state handling on, starts the Initial to Prepare transition at once, and records the MAIN
/// party type.
/// </summary>
public class MainBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public MainBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        // Main and Idle set the flag without clearing it first. If it is already true, the Entitas
        // flag setter changes nothing and flag-triggered reactive systems see no new event.
        _battleManagerContext.isBtlMgrState = true;
        // The main battle starts in Prepare (its story, if any), which goes on to Ready.
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Prepare, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.MainBattle);
    }
}

/// <summary>
/// Idle mode goes from Initial straight to Battle with no Prepare step, and records the Idle party
/// type.
/// </summary>
public class IdleBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public IdleBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = true;
        // Replace works whether or not a transition component is already present, and a delay of 0
        // passes the TransitDelay <= 0 check of the transition systems immediately.
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Idle);
    }
}

/// <summary>
/// Arena start-up: clears and sets the state flag, enters Battle at once and records the Arena
/// party type.
/// </summary>
public class ArenaBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public ArenaBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        // An Entitas flag setter does nothing when the value is unchanged. The false step above
        // makes this line add the flag component again even if it was already set, so reactive
        // systems see it.
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Arena);
    }
}

/// <summary>
/// Room start-up is the only step here that leaves BtlMgrPartyType untouched, so whatever value the
/// context already holds stays.
/// </summary>
public class RoomBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public RoomBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
    }
}

/// <summary>
/// Eclipse start-up: enters Battle at once and records the Eclipse party type.
/// </summary>
public class EclipseBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public EclipseBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Eclipse);
    }
}

/// <summary>
/// Clash start-up: enters Battle at once and records the Clash party type.
/// </summary>
public class ClashBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public ClashBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Clash);
    }
}

/// <summary>
/// Assault start-up: enters Battle at once and records the Assault party type.
/// </summary>
public class AssaultBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public AssaultBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Assault);
    }
}

/// <summary>
/// Abyss start-up: enters Battle at once and records the Abyss party type.
/// </summary>
public class AbyssBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public AbyssBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Abyss);
    }
}

/// <summary>
/// This start-up records IncidentDps as the party type.
/// </summary>
public class IncidentGoldBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public IncidentGoldBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.IncidentDps);
    }
}

/// <summary>
/// This start-up records IncidentSlime as the party type.
/// </summary>
public class IncidentCrystalBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public IncidentCrystalBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.IncidentSlime);
    }
}

/// <summary>
/// This start-up records IncidentDef as the party type.
/// </summary>
public class IncidentEssenceBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public IncidentEssenceBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.IncidentDef);
    }
}

/// <summary>
/// Nightmare start-up: enters Battle at once and records the Nightmare party type.
/// </summary>
public class NightmareBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public NightmareBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.Nightmare);
    }
}

/// <summary>
/// Test start-up: enters Battle at once and records the TestBattle party type.
/// </summary>
public class TestBattleStateInitializeSystem : IInitializeSystem
{
    private readonly BattleManagerContext _battleManagerContext;

    public TestBattleStateInitializeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.isBtlMgrState = false; // To trigger isBtlMgrState ReactiveSystems
        _battleManagerContext.isBtlMgrState = true;
        _battleManagerContext.btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Initial, GameEnums.BattleState.Battle, 0);
        _battleManagerContext.btlMgrStateEntity.isDontDestroyOnReset = true;
        _battleManagerContext.ReplaceBtlMgrPartyType(GameEnums.PartyType.TestBattle);
    }
}
