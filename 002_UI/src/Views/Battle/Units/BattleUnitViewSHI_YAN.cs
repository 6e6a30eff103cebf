/*
 * Adds two Spine event handlers to the base unit view: SHI_YAN_EFF1 attaches the skin's
 * normal-attack effect and SHI_YAN_EFF2 the skin's skill effect, both on the unit's body with the
 * BATTLE_ENDED clear type.
 */
using System;
using Controllers;
using static FF.EntityView.BattleView;
using UnityEngine;
using Views.Effect;
using Random = UnityEngine.Random;


namespace Views.Battle.Units {
    public class BattleUnitViewSHI_YAN : BattleUnitView {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // The action key is resolved for the unit's skin when the event fires and is passed as
            // both bundle path and asset name.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SHI_YAN_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_shi_yan_NormalAtkEff1");
                string assetName = assetBundlePath; // SHI_YAN는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SHI_YAN_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_shi_yan_SkillEff1");
                string assetName = assetBundlePath; // SHI_YAN는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }
}
