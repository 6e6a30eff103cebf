/*
 * Keeps a "contract" animator flag and animator layer 1 in step with the unit's battle state, and
 * adds body effects on two Spine attack events. Each state override runs the base handler first
 * and then calls SetContractLayer, so the pose set here wins over whatever the base left. The
 * layer is switched on for appearing, moving, attacking, beginning an attack, victory and retreat.
 * It is switched off when a skill triggers, when the unit is disabled and on death.
 */
using UnityEngine;
using static FF.EntityView.BattleView;

namespace Views.Battle.Units
{
    public class BattleUnitViewCARAWAY : BattleUnitView
    {
        private int _targetEid = 0;
        private Vector2 _lastTargetPos;
        
        /// <summary>
        /// Registers after the base handlers. Each event resolves its effect name through
        /// GetUnitSkinViewEffectForAction and passes the result as both arguments of AddBodyEffect,
        /// so the effect is attached to this unit's body.
        /// </summary>
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARAWAY_Atk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Caraway_NormalAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARAWAY_SkillAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Caraway_SkillAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
        }

        public override void OnBattleUnitStateAppear(BattleEntity entity)
        {
            base.OnBattleUnitStateAppear(entity);
            SetContractLayer(true);
        }

        /// <summary>
        /// Like the other state handlers except Appear, this one only touches the animator when a
        /// controller is assigned.
        /// </summary>
        public override void OnBattleUnitCombatStateToMove(BattleEntity entity)
        {
            base.OnBattleUnitCombatStateToMove(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(true);
            }
        }

        public override void OnBattleUnitCombatStateToAttack(BattleEntity entity)
        {
            base.OnBattleUnitCombatStateToAttack(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(true);
            }
        }

        protected override void OnUBABeginAttack(BattleEntity unitE)
        {
            base.OnUBABeginAttack(unitE);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(true);
            }
        }

        /// <summary>
        /// A triggered skill turns the contract layer off; it comes back on at the next move,
        /// attack, begin-attack, victory or retreat callback.
        /// </summary>
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(false);
            }
        }

        public override void OnBattleUnitCombatStateToDisabled(BattleEntity entity)
        {
            base.OnBattleUnitCombatStateToDisabled(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(false);
            }
        }

        public override void OnBattleUnitStateDead(BattleEntity entity)
        {
            base.OnBattleUnitStateDead(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(false);
            }
        }

        public override void OnBattleUnitStateVictory(BattleEntity entity)
        {
            base.OnBattleUnitStateVictory(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(true);
            }
        }

        public override void OnBattleUnitStateRetreat(BattleEntity entity)
        {
            base.OnBattleUnitStateRetreat(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetContractLayer(true);
            }
        }

        /// <summary>
        /// Sets the bool and the weight of layer 1 together: on=true gives weight 1 and on=false
        /// gives weight 0. Changing one without the other would leave the flag and the visible
        /// layer out of step.
        /// </summary>
        private void SetContractLayer(bool on)
        {
            bodyAnimator.SetBool("contract", on);
            bodyAnimator.SetLayerWeight(1, on ? 1f : 0f);
        }
    }
}
