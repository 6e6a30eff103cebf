/*
 * Each frame, integrates vertical speed for every entity that has a Y-axis speed and an airborne
 * acceleration with a positive duration. It adds the acceleration times the battle manager's delta
 * time to that speed, and does nothing while the battle is ready to deactivate.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Collections.Generic;

public class AirborneAccelYAxisSpeedSystem : IExecuteSystem
{
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    private IGroup<BattleEntity> _speedEs;
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public AirborneAccelYAxisSpeedSystem(BattleContext battleContext)
    {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

        _speedEs = _battleContext.GetGroup(BattleMatcher.YAxisSpeed);
    }

    public void Execute()
    {
        if (_battleContext.isReadyToDeactivate)
            return;

        var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;
        foreach (var unit in _speedEs.GetEntities(_buffer))
        {
            if (!unit.hasAirborneAccel)
                continue;

            // A duration of zero or less leaves the speed unchanged, so an expired acceleration
            // stops applying even while the component remains.
            if (unit.airborneAccel.Duration <= 0f)
                continue;

            unit.ReplaceYAxisSpeed((ObscuredFloat)(unit.yAxisSpeed.Value + unit.airborneAccel.Accel * deltaTime));
        }
    }
}
