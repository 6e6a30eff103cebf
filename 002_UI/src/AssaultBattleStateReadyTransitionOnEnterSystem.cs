/// <summary>
/// Configures the inherited ready-state setup with the Assault party ID and battle name, and turns
/// on group spawning.
/// </summary>
public class AssaultBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public AssaultBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        PARTY_ID = "Assault";
        BATTLE_NAME = "AssaultBattle";
        USE_GROUP_SPAWN = true;
    }        
}
