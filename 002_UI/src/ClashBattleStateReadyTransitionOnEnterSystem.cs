/// <summary>
/// Configures the inherited ready-state setup with the Clash party ID and battle name, and turns on
/// group spawning.
/// </summary>
public class ClashBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public ClashBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        PARTY_ID = "Clash";
        BATTLE_NAME = "ClashBattle";
        USE_GROUP_SPAWN = true;
    }        
}
