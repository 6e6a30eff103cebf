/// <summary>
/// Configures the inherited ready-state setup with the Abyss party ID and battle name, and enables
/// the enemy spawner boost.
/// </summary>
public class AbyssBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public AbyssBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext) {
        PARTY_ID = "Abyss";
        BATTLE_NAME = "AbyssBattle";
        USE_ENEMY_SPAWNER_BOOST = true;
    }
}
