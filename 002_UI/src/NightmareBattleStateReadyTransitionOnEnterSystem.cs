/*
 * Configures the shared room-type ready-state system for the nightmare battle with a fixed party
 * ID, battle name and group spawning; all other behaviour is inherited.
 */
using Controllers;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using World;
using Views.Battle;
using Views.Config;

public class NightmareBattleStateReadyTransitionOnEnterSystem : RoomTypeBattleStateReadyTransitionOnEnterSystemBase
{
    public NightmareBattleStateReadyTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        PARTY_ID = "Nightmare";
        BATTLE_NAME = "NightmareBattle";
        USE_GROUP_SPAWN = true;
    }
}
