/*
 * Extends the base unit view's Spine event handlers with four OJ effect events. EFF1, EFF2 and
 * EFF4 attach a skin-resolved effect to the unit's body with the BATTLE_ENDED clear type. EFF3
 * instead spawns a standalone effect at the unit's position. EFF3 and EFF4 both read the entity's
 * isBattleUnitOJUsingSkillToEnemy flag when they fire, so that flag must already hold the skill's
 * target side by then.
 */
using System;
using Controllers;
using static FF.EntityView.BattleView;
using UnityEngine;
using Views.Effect;
using Random = UnityEngine.Random;


namespace Views.Battle.Units {
    public class BattleUnitViewOJ : BattleUnitView {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OJ_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_OJ_NormalAtkEff1");
                string assetName = assetBundlePath; // OJ는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OJ_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_OJ_NormalAtkFire1");
                string assetName = assetBundlePath; // OJ는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // Spawns a separate effect under the unit's parent transform at the unit's local
            // position, always facing LEFT, rather than attaching it to the body; the ENEMY or
            // ALLY variant is chosen by whether the skill is aimed at enemies.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OJ_EFF3, () => {
                string effectViewPath;
                if (_entity.isBattleUnitOJUsingSkillToEnemy) {
                    effectViewPath = GetUnitSkinViewEffectForAction("SE_OJ_SkillEff1_ENEMY");
                    BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition,
                        GameEnums.DirX.LEFT, effectViewPath, _entityLinkerComp.BtlCtx.battleName.Value);
                }
                else {
                    effectViewPath = GetUnitSkinViewEffectForAction("SE_OJ_SkillEff1_ALLY");
                    BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition,
                        GameEnums.DirX.LEFT, effectViewPath, _entityLinkerComp.BtlCtx.battleName.Value);
                }
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OJ_EFF4, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_OJ_SkillAtkFire1");
                string assetName = assetBundlePath; // OJ는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
                // The explosion sound follows the same enemy/ally split as OJ_EFF3 and is played
                // with the current battle's name.
                if (_entity.isBattleUnitOJUsingSkillToEnemy) {
                    AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value, "OJ_SKILL_ENEMY_EXPLOSION");
                }
                else {
                    AudioController.PlaySFX(_entityLinkerComp.BtlCtx.battleName.Value, "OJ_SKILL_ALLY_EXPLOSION");
                }
            });
        }
    }
}
