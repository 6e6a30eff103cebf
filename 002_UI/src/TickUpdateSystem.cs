/*
 * Counts battle-manager frames: Initialize sets the tick to 0, and each Execute adds one while the
 * tick component exists.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using System;
using FF;
using Object = UnityEngine.Object;

public class TickUpdateSystem : IInitializeSystem, ISystem, IExecuteSystem
{
    BattleManagerContext _battleManagerContext;

    public TickUpdateSystem(BattleManagerContext battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
    }

    public void Initialize()
    {
        _battleManagerContext.ReplaceBtlMgrTick(0L);
    }

    public void Execute()
    {
        if (_battleManagerContext.hasBtlMgrTick == true)
        {
            // After Initialize and three Executes, the tick reads 3.
            _battleManagerContext.ReplaceBtlMgrTick(((long)_battleManagerContext.btlMgrTick.Value + 1));
        }
    }
}
