using Entitas;

namespace Views.Battle
{
    /// <summary>
    /// Unit view for units that jump in combat: plays the jump when the unit enters the Jump
    /// combat state.
    /// </summary>
    public class BattleJumpUnitView : BattleUnitView, IBattleUnitCombatStateJumpListener
    {
        public override void SetEntity(IEntity entity)
        {
            base.SetEntity(entity);
            _entity.AddBattleUnitCombatStateJumpListener(this);
        }

        public override void Reset()
        {
            if (_entity != null && _entity.isEnabled) _entity.RemoveBattleUnitCombatStateJumpListener(this);
            base.Reset();
        }

        public virtual void OnBattleUnitCombatStateJump(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("moving", false);
                bodyAnimator.SetTrigger("jump");
            }
            ApplyMoveMotionSpeed();
        }
    }
}
