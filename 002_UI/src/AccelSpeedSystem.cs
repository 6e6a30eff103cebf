/*
 * Each frame, adds acceleration times the battle manager's delta time to the speed of every entity
 * that has both a speed and an acceleration with a positive duration. Nothing runs once the battle
 * is marked ready to deactivate.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Collections.Generic;

public class AccelSpeedSystem : IExecuteSystem
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    private IGroup<BattleEntity> _speedEs;
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public AccelSpeedSystem(BattleContext battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

        _speedEs = _battleContext.GetGroup(BattleMatcher.Speed);
    }

    public void Execute()
    {
        if (_battleContext.isReadyToDeactivate)
            return;

        var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;
        // Copies the group into the reused buffer rather than allocating a new list each frame.
        foreach (var unit in _speedEs.GetEntities(_buffer))
        {
            if (!unit.hasAcceleration)
                continue;

            if (unit.acceleration.Duration <= 0f)
                continue;

            unit.ReplaceSpeed((ObscuredFloat)(unit.speed.Value + unit.acceleration.Accel * deltaTime));
        }
    }
}
