/*
 * Drives ERIKA's normal attack as a four-step sequence stored in the attack-sequence component.
 * Step 0 dashes toward the target, step 1 stops there, step 2 moves back to the saved start and
 * step 3 stops and tears the sequence down. Each replace of the component collects the entity
 * again, and Filter lets a step run only once its Duration is zero or below. Each new Duration
 * adds the leftover old Duration to the step's constant, so overshoot is taken off the next step:
 * -0.02 before step 2 gives 0.3 - 0.02 = 0.28.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

/// <summary>
/// BattleUnit: 在 ERIKA_NormalAttack_Sequence Component 存在時，每幀判斷下一個步驟，直到最後一個步驟
/// </summary>
public class ERIKANormalAttackSequenceSystem : ReactiveSystem<BattleEntity>
{
    private readonly BattleContext _battleContext;

    // 貼近 atk delay 等，會配合角色 atk speed
    // 這個值 BattleUnitAnimatorStateExSys BattleUnitAnimatorStateEx_InAttack_EnterSys 也在用，會有連動
    private const float ACCEL_MOVE_DURATION = 0.433333337f;
    /// <summary>
    /// Pause between the stop at the target (step 1) and the start of the return move (step 2).
    /// </summary>
    private const float BACK_MOVE_DELAY = 0.3f;

    // 返回時請略快，會感覺比較像收招。不需配合 atk speed
    private const float BACK_MOVE_DURATION = 0.4f;

    public ERIKANormalAttackSequenceSystem(BattleContext battleContext)
        : base(battleContext)
    {
        _battleContext = battleContext;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitAttackSequence);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return
            entity.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.ERIKA &&

            entity.hasBattleUnitAttackSequence &&
            entity.battleUnitAttackSequence.Duration <= 0;
    }


    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // Index 0 to 3 selects the step. Any other value matches no case and leaves the entity
            // unchanged.
            ObscuredInt index = e.battleUnitAttackSequence.Index;

            switch (index)
            {
                // first step - advance
                case 0:
                {
                    var ownerComponent = e.battleUnitERIKANormalAttackTarget;
                    var ownerEntity = _battleContext.GetEntityWithId(ownerComponent.Eid);

                    // If the target has left combat, no dash starts. The unit plays the return
                    // animation, its attack delay is zeroed, and the sequence index is not
                    // advanced.
                    if (_battleContext.LogicService.IsBtlUnitInCombat(ownerEntity))
                    {
                        // Dash distance is the horizontal gap plus both radii plus the constant
                        // BACK_MOVE_DURATION. For example, a gap of 3 with radii 0.5 and 0.5 gives
                        // 3 + 1 + 0.4 = 4.4.
                        float moveDistX = System.Math.Abs(e.position.Value.X - ownerEntity.position.Value.X);
                        moveDistX += (e.battleUnitPropertyRadius.Value + ownerEntity.battleUnitPropertyRadius.Value) * 1.00f; // 中心是在攻擊者之後 距離再多一半半叫拍到攻擊者
                        moveDistX += BACK_MOVE_DURATION;

                        float skillMoveSpeedX2;
                        if (ownerEntity.position.Value.X > e.position.Value.X)
                            skillMoveSpeedX2 = moveDistX / ACCEL_MOVE_DURATION; // 往右移動
                        else
                            skillMoveSpeedX2 = -moveDistX / ACCEL_MOVE_DURATION; // 往左移動

								// 配合演出改變移動距離
          
            e.isBattleDisableSteering = true;
                         // Doubling the average speed, then decelerating by speed /
                         // ACCEL_MOVE_DURATION, brings velocity to zero exactly at
                         // ACCEL_MOVE_DURATION while still covering the full distance (v·T/2 = d).
                         // With d = 4.4, v ≈ 20.31 and the acceleration ≈ -46.87.
                         skillMoveSpeedX2 *= 2;

                        float skillAccel = -skillMoveSpeedX2 / ACCEL_MOVE_DURATION;

                        // update jump speed 		-> LogicEx UpdateMove()
                        // update x accel speed 	-> LogicEx UpdateSpeed()

                        e.ReplaceBattleUnitJumpSpeed(skillMoveSpeedX2, skillAccel);

                        // For an attack-speed rate r, speed is multiplied by r and acceleration by
                        // r², which keeps the same path shape played r times faster.
                        skillMoveSpeedX2 *= e.battleUnitAtkSpeedRate.Value;
                        skillAccel *= e.battleUnitAtkSpeedRate.Value * e.battleUnitAtkSpeedRate.Value;

                        // Add Unit Acceleration/Speed/ReturnPos
                        e.ReplaceAcceleration(skillAccel, ACCEL_MOVE_DURATION);
                        e.ReplaceSpeed(skillMoveSpeedX2);
                        // The start position is saved before moving, so step 2 can compute the way
                        // back to it.
                        e.ReplaceBattleUnitERIKAReturnPosition(e.position.Value);

                        // 移動期間只需看全部的時間 時間到就變 stop
                        e.ReplaceBattleUnitAttackSequence(1, ACCEL_MOVE_DURATION + e.battleUnitAttackSequence.Duration, false);
                        // Camera syncing is switched off for the dash and switched back on in step
                        // 3.
                        e.isBattleUnitSyncCameraPosition = false;
                    }
                    else
                    {
                        // Owner Died, Unit Back: just play return animation
                        e.ReplaceBattleEventUnitAnimCommand(UnitAnimCommand.Return);
                        e.ReplaceBattleTimerUnitAtkDelay(0.0f);
                    }
                    break;
                }
                // second step - attack
                case 1:
                    // (Fire trail when idel)
                    _battleContext.LogicService.StopUnit(e);
                    // Jump speed is removed here and set again in step 2, so none is present
                    // during the BACK_MOVE_DELAY pause.
                    e.RemoveBattleUnitJumpSpeed();
                    e.ReplaceBattleUnitAttackSequence(2, BACK_MOVE_DELAY + e.battleUnitAttackSequence.Duration, false);
                    break;
                // third step - return
                case 2:
                {
                    // Back Move
                    float moveDistX = System.Math.Abs(e.position.Value.X - e.battleUnitERIKAReturnPosition.Value.X);
                    float skillMoveSpeedX2;
                    // Direction comes from the sign of the offset to the saved position. Speed is
                    // the plain average distance / BACK_MOVE_DURATION with zero acceleration, e.g.
                    // 4.4 / 0.4 = 11 before the attack-speed rate is applied.
                    if (e.battleUnitERIKAReturnPosition.Value.X > e.position.Value.X)
                        skillMoveSpeedX2 = moveDistX / BACK_MOVE_DURATION; // 往右移動
                    else
                        skillMoveSpeedX2 = -moveDistX / BACK_MOVE_DURATION; // 往左移動

                    // update jump speed 		-> LogicEx UpdateMove()
                    e.ReplaceBattleUnitJumpSpeed(skillMoveSpeedX2 * e.battleUnitAtkSpeedRate.Value, 0);
                    e.ReplaceSpeed(skillMoveSpeedX2 * e.battleUnitAtkSpeedRate.Value);

                    e.ReplaceBattleUnitAttackSequence(3, BACK_MOVE_DURATION + e.battleUnitAttackSequence.Duration, false);
                    break;
                }
                // fourth step - stop
                case 3:
                    // Cleanup stops the unit, re-enables steering, removes jump speed and the
                    // sequence component, and restores camera sync. Once the sequence component is
                    // removed, no further step is collected for it.
                    _battleContext.LogicService.StopUnit(e);
                    
					e.isBattleDisableSteering=false;
					
                    e.RemoveBattleUnitJumpSpeed();
                    e.RemoveBattleUnitAttackSequence();
                    e.isBattleUnitSyncCameraPosition = true;
                    break;
            }
        }
    }
}
