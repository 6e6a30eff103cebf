/*
 * Sets up the persistent entries of the battle-manager context: the battle name, an empty AI team
 * list and the UI listener flag. Each is marked DontDestroyOnReset so the deactivate reset keeps
 * it. Initialize restores the battle name if it is missing by then.
 */
using System.Collections.Generic;
using Entitas;

public class BattleManagerInitSystem : IInitializeSystem {
    readonly BattleManagerContext _battleManagerContext;

    string _battleName;

    public BattleManagerInitSystem(BattleManagerContext battleManagerContext, string battleName) {
        _battleManagerContext = battleManagerContext;
        _battleName = battleName;

        // This runs in the constructor, so these entries already exist when BattleManagerSystems
        // constructs the systems it adds after this one.
        _battleManagerContext.ReplaceBattleName(_battleName);
        _battleManagerContext.battleNameEntity.isDontDestroyOnReset = true;

        _battleManagerContext.ReplaceBtlMgrAITeamList(new List<GameEnums.TeamType>());
        _battleManagerContext.btlMgrAITeamListEntity.isDontDestroyOnReset = true;

        _battleManagerContext.isBtlMgrListenerUI = true;
        _battleManagerContext.btlMgrListenerUIEntity.isDontDestroyOnReset = true;
    }

    public void Initialize() {
        if (!_battleManagerContext.hasBattleName) {
            _battleManagerContext.ReplaceBattleName(_battleName);
        }
    }
}
