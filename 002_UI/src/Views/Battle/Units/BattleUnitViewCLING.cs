/*
 * Records a skill target, attaches skill effects to this unit or to that target on Spine events,
 * and toggles a spinning-hand animator flag together with layers 1 and 2 according to battle
 * state. Spin is on when appearing, moving and in victory. It is off when attacking, disabled,
 * dead or retreating. Each state override runs the base handler before changing it.
 */
using UnityEngine;
using static FF.EntityView.BattleView;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewCLING : BattleUnitView
    {
        private int _targetEid = 0;
        
        /// <summary>
        /// Stores the target entity id so the later SE_Cling_SkillAtkAim event can find the
        /// target's view; until a skill triggers, the id stays 0.
        /// </summary>
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE,skillIdx);
            var target = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            _targetEid = target.battleTargetInfo.Eid;
        }
        
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CLING_SkillPreEff, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_SkillBegin");
                AddBodyEffect(effectPath, effectPath);
            });
            // The aim effect is attached to the target's body, not to this unit's, and is skipped
            // when no object is found for the stored id.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_Cling_SkillAtkAim, () => {
                var target = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                if (target != null)
                {
                    var targetView = target.GetComponent<BattleUnitView>();
                    string effectPath = GetUnitSkinViewEffectForAction("SE_Cling_SkillAtkAim");
                    targetView.AddBodyEffect(effectPath, effectPath);
                }
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_Cling_SkillAtkEff1, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Cling_SkillAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SE_Cling_SkillAtkEff2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Cling_SkillAtkEff2");
                AddBodyEffect(effectPath, effectPath);
            });
        }
        
        public override void OnBattleUnitStateAppear(BattleEntity entity)
        {
            base.OnBattleUnitStateAppear(entity);
            SetClingHandDefaultSpin(entity, true);
        }

        public override void OnBattleUnitCombatStateToMove(BattleEntity entity)
        {
            base.OnBattleUnitCombatStateToMove(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetClingHandDefaultSpin(entity, true);
            }
        }

        /// <summary>
        /// Attacking switches the spin off; it returns at the next move, appear or victory
        /// callback.
        /// </summary>
        public override void OnBattleUnitCombatStateToAttack(BattleEntity entity)
        {
            base.OnBattleUnitCombatStateToAttack(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetClingHandDefaultSpin(entity, false);
            }
        }

        public override void OnBattleUnitCombatStateToDisabled(BattleEntity entity)
        {
            base.OnBattleUnitCombatStateToDisabled(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetClingHandDefaultSpin(entity, false);
            }
        }

        /// <summary>
        /// Dead and Appear set the spin state without the controller check that the other state
        /// handlers use.
        /// </summary>
        public override void OnBattleUnitStateDead(BattleEntity entity)
        {
            base.OnBattleUnitStateDead(entity);
            SetClingHandDefaultSpin(entity, false);
        }

        public override void OnBattleUnitStateVictory(BattleEntity entity)
        {
            base.OnBattleUnitStateVictory(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetClingHandDefaultSpin(entity, true);
            }
        }

        public override void OnBattleUnitStateRetreat(BattleEntity entity)
        {
            base.OnBattleUnitStateRetreat(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                SetClingHandDefaultSpin(entity, false);
            }
        }

        /// <summary>
        /// Sets the bool and both layer weights together: spin=true gives weight 1 on layers 1 and
        /// 2, and spin=false gives 0 on both. After any call, the flag and the layers it drives
        /// agree.
        /// </summary>
        private void SetClingHandDefaultSpin(BattleEntity entity, bool spin)
        {
            bodyAnimator.SetBool("spin_hand", spin);
            bodyAnimator.SetLayerWeight(1, spin ? 1f : 0f);
            bodyAnimator.SetLayerWeight(2, spin ? 1f : 0f);
        }
    }
}
