/*
 * Drives a moving/running walk cycle and spawns effects on Spine events for this view and for
 * several HUMAN_S subclasses that inherit it. Running is chosen only when the logic service does
 * not report the unit as feared. The fear callbacks and OnSpeed later flip the same animator
 * bools, so the moving flag, the running flag and the fear state stay consistent. HUMAN_S_009
 * records the target of a triggered skill in one callback and reads it back in a later Spine event
 * to place a hit effect on that target's view.
 */
using System;
using UnityEngine;
using static FF.EntityView.BattleView;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewCARMELITA : BattleUnitView
    {
        public override void OnBattleEventUnitAnimCommand(BattleEntity unitE, GameEnums.UnitAnimCommand battleAction)
        {
            base.OnBattleEventUnitAnimCommand(unitE, battleAction);
        }
        
        /// <summary>
        /// Does not call the base handler, so movement setup here is only the two bools and
        /// ApplyMoveMotionSpeed. A feared unit moves with running false.
        /// </summary>
        public override void OnBattleUnitCombatStateToMove(BattleEntity entity)
        {
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("moving", true);
                bodyAnimator.SetBool("running", !_entityLinkerComp.BtlCtx.LogicService.IsBtlUnitCCFear(_entity));
            }
            ApplyMoveMotionSpeed();
        }

        /// <summary>
        /// Fear only clears running; moving stays as it was, so the unit keeps its non-running move
        /// cycle.
        /// </summary>
        public override void OnBattleEventUnitFear(BattleEntity entity)
        {
            base.OnBattleEventUnitFear(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("running", false);
            }
        }

        public override void OnBattleUnitStatusFearRemoved(BattleEntity entity)
        {
            base.OnBattleUnitStatusFearRemoved(entity);
            if (bodyAnimator.runtimeAnimatorController != null)
            {
                bodyAnimator.SetBool("running", true);
            }
        }

        /// <summary>
        /// Does not call the base handler. A speed of zero clears both bools and returns early. Any
        /// other value sets moving and recomputes running from the fear check; for example, speed
        /// 1.5 on a feared unit gives moving true and running false.
        /// </summary>
        public override void OnSpeed(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat value)
        {
            if ((float)value == 0)
            {
                bodyAnimator.SetBool("running", false);
                bodyAnimator.SetBool("moving",false);
                return;
            }
            
            bodyAnimator.SetBool("running",!_entityLinkerComp.BtlCtx.LogicService.IsBtlUnitCCFear(_entity));
            bodyAnimator.SetBool("moving",true);
        }

        /// <summary>
        /// Two events attach effects to this unit's body. The Return effect instead goes through
        /// ShowSimpleEffect under the parent transform, at the unit's current local position and
        /// facing, so it sits in the parent's space rather than being attached to the body.
        /// </summary>
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARMELITA_StandBySkillAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_NormalAtkEff_2");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARMELITA_SkillAtkUpMe, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_NormalAtkHeal");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARMELITA_Return, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_NormalAtkReturn");
                BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, _entity.battleFaceDir.Value, effectPath, _entityLinkerComp.BtlCtx.battleName.Value);
            });
        }
    }

    public class BattleUnitViewHUMAN_S_001 : BattleUnitViewCARMELITA
    {
    }
    
    public class BattleUnitViewHUMAN_S_002 : BattleUnitViewCARMELITA
    {
    }
    
    public class BattleUnitViewHUMAN_S_003 : BattleUnitViewCARMELITA
    {
    }
    
    public class BattleUnitViewHUMAN_S_006 : BattleUnitViewCARMELITA
    {
    }

    public class BattleUnitViewHUMAN_S_009 : BattleUnitViewCARMELITA
    {
        /// <summary>
        /// Entity id of the skill target, written by OnUBASkillTriggered and read by the hit Spine
        /// event; it stays 0 until a skill triggers.
        /// </summary>
        private int _targetEid = 0;

        /// <summary>
        /// Must run before the HUMAN_S_009_SkillAtkHit event for the hit effect to land on the
        /// current target, because that handler only reads the stored id.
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
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkBuff, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff2_1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkHit, () => {
                // Random.Range on floats returns a value from 0 to 2. Truncation gives 0 for
                // values below 1, which chooses the suffix _A, and 1 or 2 otherwise, which chooses
                // _B. For example, 0.7 gives _A and 1.3 gives _B.
                string rand = (int)UnityEngine.Random.Range(0f, 2f) == 0 ? "_A" : "_B";
                var target = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                // If no object can be found for the stored id, the hit effect is skipped.
                if (target != null)
                {
                    var targetView = target.GetComponent<BattleUnitView>();
                    // The effect goes on the target's body, not this unit's. A unit facing Left
                    // uses the _R variant, and any other facing uses the _L variant.
                    if (_entity.battleFaceDir.Value == GameEnums.DirX.Left)
                    {
                        var effPath = "SE_Carmelita_SkillAtkEff2_2_R" + rand;
                        var effectPath = GetUnitSkinViewEffectForAction(effPath);
                        targetView.AddBodyEffect(effectPath, effectPath);
                    }
                    else
                    {
                        var effPath = "SE_Carmelita_SkillAtkEff2_2_L" + rand;
                        var effectPath = GetUnitSkinViewEffectForAction(effPath);
                        targetView.AddBodyEffect(effectPath, effectPath);
                    }
                }
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff2_3");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
    
    public class BattleUnitViewHUMAN_S_011 : BattleUnitViewCARMELITA
    {
        /// <summary>
        /// Reuses the HUMAN_S_009 buff and attack events and effects, but registers no hit event
        /// and records no target.
        /// </summary>
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkBuff, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff2_1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff2_3");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }

    public class BattleUnitViewHUMAN_S_013 : BattleUnitViewCARMELITA
    {
        /// <summary>
        /// Same registration as HUMAN_S_011: buff and attack effects on this unit's body, with no
        /// target-side hit effect.
        /// </summary>
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkBuff, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff2_1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_S_009_SkillAtkAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff2_3");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
}
