/// <summary>
/// Builds the battle-manager pipeline for one named battle. Initialization comes first, then the
/// core and battle-state systems, the reset on deactivation, the event systems, and finally the
/// cleanup of destroyed entities.
/// </summary>
public sealed class BattleManagerSystems : Feature {
    public BattleManagerSystems(string battleName) {
        var battleManagerContext = Contexts.BattleManager(battleName);

        Add(new BattleManagerInitSystem(battleManagerContext, battleName));

        Add(new CoreSystems(battleManagerContext));
        Add(new BattleStateSystems(battleManagerContext));
        Add(new BattleManagerDeactivateSystem(battleManagerContext));
        Add(new BattleManagerEventSystems(battleManagerContext));
        Add(new BattleManagerCleanupSystem(battleManagerContext));
    }
}
