/*
 * Drives a dash toward the aggro target and the return from it, using countdown timer components
 * as triggers. UnitJumpControlSystem reacts each time BattleUnitTimerJumpDelay holds zero or less.
 * It advances a two-step sequence kept in the Jumped and Landed flags: first it starts the dash
 * and rearms the timer with the landing event time, then on the next expiry it stops the unit and
 * rearms the timer with the end event time. UnitReturnJumpControlSystem reacts when
 * BattleUnitTimerReturnJumpDelay expires, puts the unit back at its stored return position and
 * picks aggro again.
 */
using Entitas;

namespace Battle
{
    /// <summary>
    /// 冲刺，用于 Assault
    /// </summary>
    public class UnitJumpControlSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public UnitJumpControlSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitTimerJumpDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Rearming the timer inside Execute collects the entity again, but the new positive
            // value fails this test until the timer has counted down again.
            return entity.hasBattleUnitTimerJumpDelay && entity.battleUnitTimerJumpDelay.Value <= 0;
        }

        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                if (!unitE.isBattleUnitJumped)
                {
                    var target = _battleContext.GetEntityWithId(unitE.battleUnitAggroEid.Value);
                    if (_battleContext.LogicService.IsBtlUnitInCombat(target))
                    {
                        // The time of this spine event serves as both the dash duration for the
                        // speed below and the next timer value, so the landing step fires when the
                        // animation reaches that event.
                        var jumpTime = unitE.battleUnitPropertySpineInfo.Value.TryGet(Views.SpineInfo.EventT.UnitSoundEvent, "dash_landed").EventTime;
                        unitE.isBattleUnitJumped = true;
                        unitE.ReplaceBattleUnitTimerJumpDelay(jumpTime);
                        // Gap left to cover along X is the centre distance minus both radii and a
                        // margin of 0.4. Example: unit at X 0, target at X 10, radii 1 and 1 gives
                        // 10 - 2.4 = 7.6. With a jumpTime of 0.5 the speed is 15.2, and it is
                        // negated when the target lies at a lower X.
                        var distanceToScarecrow = System.Math.Abs(unitE.position.Value.X - target.position.Value.X);
                        distanceToScarecrow -= ((unitE.battleUnitPropertyRadius.Value + target.battleUnitPropertyRadius.Value) * 1f + 0.4f);
                        float jumpSpeed;
                        if (target.position.Value.X > unitE.position.Value.X)
                        {
                            jumpSpeed = distanceToScarecrow / jumpTime;
                        }
                        else
                        {
                            jumpSpeed = -distanceToScarecrow / jumpTime;
                        }
                        unitE.AddBattleUnitJumpSpeed(jumpSpeed, 0);
                        // Movement speed is the jump speed scaled by the unit's move speed rate,
                        // while the unscaled value stays in the jump speed component.
                        unitE.ReplaceSpeed(jumpSpeed * unitE.battleUnitMoveSpeedRate.Value);
                        _battleContext.CreateEntity().AddBattleSoundEffect("CMN_SHIRLEY_DASH", 0);
                    }
                    else
                    {
                        // When the target is not in combat, both flags are set without any
                        // movement and the timer is not rearmed, so this system does nothing more
                        // for the unit.
                        unitE.isBattleUnitJumped = true;
                        unitE.isBattleUnitLanded = true;
                    }
                }
                else if (unitE.isBattleUnitJumped && !unitE.isBattleUnitLanded)
                {
                    // On the second expiry the dash has reached the landing event, so the jump
                    // speed is dropped, the unit stopped and the timer rearmed with the end event
                    // time. A later expiry with both flags set matches neither branch.
                    var landTime = unitE.battleUnitPropertySpineInfo.Value.TryGet(Views.SpineInfo.EventT.UnitSoundEvent, "dash_end").EventTime;
                    unitE.isBattleUnitLanded = true;
                    unitE.RemoveBattleUnitJumpSpeed();
                    unitE.ReplaceBattleUnitTimerJumpDelay(landTime);
                    _battleContext.LogicService.StopUnit(unitE);
                }
            }
        }
    }

    /// <summary>
    /// 回到 Assault 位置
    /// </summary>
    public class UnitReturnJumpControlSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public UnitReturnJumpControlSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitTimerReturnJumpDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitTimerReturnJumpDelay && entity.battleUnitTimerReturnJumpDelay.Value <= 0;
        }

        protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                if (unitE.isBattleUnitJumped)
                {
                    // The stored return position is applied once and then removed, so a later
                    // return without a new position leaves the unit where it stands.
                    if (unitE.hasBattleUnitReturnJumpPosition)
                    {
                        unitE.ReplacePosition(unitE.battleUnitReturnJumpPosition.Value);
                        unitE.RemoveBattleUnitReturnJumpPosition();
                    }
                    _battleContext.LogicService.StopUnit(unitE);
                    unitE.isBattleUnitJumped = false;
                    // Removing the timer ends this reaction for the unit until a new return timer
                    // is added.
                    unitE.RemoveBattleUnitTimerReturnJumpDelay();
                    // An aggro-locked unit keeps its current target. Other units choose a target
                    // again and refresh the lock.
                    if (unitE.isBattleUnitAggroLocked)
                    {
                        continue;
                    }
                    _battleContext.LogicService.SelectAggroUnit(unitE);
                    _battleContext.LogicService.UpdateAggroLock(unitE);
                }
            }
        }
    }
}
