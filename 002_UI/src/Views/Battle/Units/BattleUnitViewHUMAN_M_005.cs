/*
 * Adds one Spine event handler on top of those the base view registers: when HUMAN_M_005_EFF1
 * fires, the skin's effect for the SE_NormalAtkThrow action is looked up and attached to the
 * unit's body with the BATTLE_ENDED clear type.
 */
using System;
using Controllers;
using DG.Tweening;
using static FF.EntityView.BattleView;
using Views.ActiveSkill;
using Views.Effect;
using Random = UnityEngine.Random;

namespace Views.Battle.Units {
    public class BattleUnitViewHUMAN_M_005 : BattleUnitView {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.HUMAN_M_005_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_NormalAtkThrow");
                string assetName = assetBundlePath; // HUMAN_M_005는 에셋 번들 이름과 에셋 이름이 같음
                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }
}
