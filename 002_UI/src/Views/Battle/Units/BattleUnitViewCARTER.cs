/*
 * Attaches one body effect to each of three normal-attack and three skill-trigger Spine events,
 * and fires an animator trigger when an attached skill finishes. Spine event registration and the
 * animation-command callback work independently of each other.
 */
using UnityEngine;
using static FF.EntityView.BattleView;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewCARTER : BattleUnitView
    {
        /// <summary>
        /// Each event maps to exactly one effect name with the matching index. For example,
        /// CARTER_SkillTrigger2 resolves SE_Carter_SkillFire2 through
        /// GetUnitSkinViewEffectForAction and attaches the result to this unit's body.
        /// </summary>
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARTER_NormalAtk1, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carter_NormalAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARTER_NormalAtk2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carter_NormalAtkEff2");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARTER_NormalAtk3, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carter_NormalAtkEff3");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARTER_SkillTrigger1, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carter_SkillFire1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARTER_SkillTrigger2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carter_SkillFire2");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.CARTER_SkillTrigger3, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Carter_SkillFire3");
                AddBodyEffect(effectPath, effectPath);
            });
        }

        /// <summary>
        /// Base handling runs first for every command. Only AttachSkillFinish additionally sets the
        /// skill_effect_finish trigger, which stays set on the Animator until a transition consumes
        /// it; every other command gets only the base handling.
        /// </summary>
        public override void OnBattleEventUnitAnimCommand(BattleEntity unitE, GameEnums.UnitAnimCommand battleAction)
        {
            base.OnBattleEventUnitAnimCommand(unitE, battleAction);
            if (battleAction == GameEnums.UnitAnimCommand.AttachSkillFinish)
            {
                bodyAnimator.SetTrigger("skill_effect_finish");
            }
        }
    }
}
