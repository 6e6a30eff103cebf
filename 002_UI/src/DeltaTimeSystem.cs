/*
 * Stores two delta times on the battle manager each frame: a scaled one that is zero while the
 * battle is paused, and the raw frame time.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using System;
using FF;
using Object = UnityEngine.Object;

public class DeltaTimeSystem : IInitializeSystem, ISystem, IExecuteSystem
{
    BattleManagerContext _battleManagerContext;

    public DeltaTimeSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        // Both values start at zero, so the component exists before the first Execute.
        _battleManagerContext.ReplaceBtlMgrDeltaTime(0, 0);
    }

    public void Execute()
    {
        float dt = Contexts.Meta.TimeService.GetDeltaTime();
        // For example, dt 0.016 while paused stores (0, 0.016), and unpaused stores (0.016,
        // 0.016).
        _battleManagerContext.ReplaceBtlMgrDeltaTime(dt * (_battleManagerContext.isBtlMgrPaused ? 0.0f : 1.0f), dt);
    }
}
