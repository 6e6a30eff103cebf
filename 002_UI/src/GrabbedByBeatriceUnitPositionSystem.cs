/*
 * Each frame, for every unit with the grabbed status, finds the grabbing missile and the unit that
 * fired it. It snaps the grabbed unit to the missile's position unless the unit is already within
 * a skill-defined X distance of the firing unit.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System;
using System.Collections.Generic;
using System.Numerics;

public class GrabbedByBeatriceUnitPositionSystem : IExecuteSystem
{
    private readonly BattleContext _battleContext;

    private IGroup<BattleEntity> _grabbedUnits;
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public GrabbedByBeatriceUnitPositionSystem(BattleContext battleContext)
    {
        _battleContext = battleContext;

        _grabbedUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusGrabbed);
    }

    public void Execute()
    {
        if (_battleContext.isReadyToDeactivate)
            return;

        foreach (var grabbed in _grabbedUnits.GetEntities(_buffer))
        {
            var grabber = _battleContext.GetEntityWithId(grabbed.battleUnitStatusGrabbed.GrabberMissileEid);
            var grabberUnit = _battleContext.GetEntityWithId(grabber.battleAttackerInfo.Eid);
            if (grabberUnit == null)
                continue;

            // The distance is valueC_s of the firer's first current active skill; with 1.5, for
            // example, a gap of 1.2 leaves the unit in place, while a gap of 2.0 moves it.
            ObscuredFloat offset = Contexts.GameData.Get<GameData.JsonObject.UnitActiveSkill>(grabberUnit.battleActiveSkillCurrentID.IDs[0]).valueC_s;

            if (Math.Abs(grabberUnit.position.Value.X - grabbed.position.Value.X) < offset)
                continue;
            grabbed.ReplacePosition(new Vector2(grabber.position.Value.X, grabber.position.Value.Y));
        }
    }
}
