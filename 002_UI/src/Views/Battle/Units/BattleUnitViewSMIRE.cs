/*
 * Adds normal-attack and skill-attack Spine event handlers that spawn standalone effects under the
 * unit's parent transform at its local position, facing the unit's current direction, rather than
 * attaching them to the unit's body.
 */
using System;
using Controllers;
using static FF.EntityView.BattleView;
using UnityEngine;
using Views.Effect;
using Random = UnityEngine.Random;

namespace Views.Battle.Units {
    public class BattleUnitViewSMIRE : BattleUnitView {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SMIRE_NORMAL_ATTACK, () => {
                // Both the USER and MON variants are resolved on every event; IsMonsterTypeAnim on
                // the unit's data decides which one is shown.
                var effectViewPathUser = GetUnitSkinViewEffectForAction("SE_Smire_NormalAtkEff_USER");
                var effectViewPathMon = GetUnitSkinViewEffectForAction("SE_Smire_NormalAtkEff_MON");

                // SmireUnit effect 발생구조
                var battleEffect = BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, _entity.battleFaceDir.Value, 
                _entity.battleGDUnit.GDUnit.IsMonsterTypeAnim() ? effectViewPathMon : effectViewPathUser, _entityLinkerComp.BtlCtx.battleName.Value);
            });
            

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SMIRE_SKILL_ATTACK, () => {
                // The skill effect has a single variant regardless of animation type.
                var effectViewPath = GetUnitSkinViewEffectForAction("SE_Smire_SkillAtkEff");

                // SmireUnit effect 발생구조
                var battleEffect = BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, _entity.battleFaceDir.Value, 
                                effectViewPath, _entityLinkerComp.BtlCtx.battleName.Value);
            });    
            

        }
    }
}
