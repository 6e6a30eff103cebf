/*
 * Adds two skill effect events to the jump unit view's handlers, each attaching skin-resolved
 * effects to the unit's body with the BATTLE_ENDED clear type.
 */
using static FF.EntityView.BattleView;
using Views.Effect;


namespace Views.Battle.Units {
    public class BattleUnitViewSHIRLEY : BattleJumpUnitView {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            // EFF1 handles the first part of the set, SkillAtkEff3_1.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SHIRLEY_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Shirley_SkillAtkEff3_1");
                string assetName = assetBundlePath;
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            // EFF2 attaches two effects in turn, SkillAtkEff3_2 and then SkillAtkEff3_3, so _3
            // always appears together with _2 and has no event of its own.
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SHIRLEY_EFF2, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Shirley_SkillAtkEff3_2");
                string assetName = assetBundlePath;
                AddBodyEffect(assetBundlePath, assetName,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
                
                var assetBundlePath2 = GetUnitSkinViewEffectForAction("SE_Shirley_SkillAtkEff3_3");
                AddBodyEffect(assetBundlePath2, assetBundlePath2,
                    BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });
        }
    }
}
