/*
 * Battle unit view that adds six Spine animation events on top of the base handlers, and each
 * event places a body effect on the unit. After the base call, every delegate resolves its effect
 * key through GetUnitSkinViewEffectForAction when the event fires and passes the result to
 * AddBodyEffect with the BattleEnd clear type. No state is shared between the handlers.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using static FF.EntityView.BattleView;
using GameEnums;
using Spine;
using Spine.Unity;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewEC_TAHOM : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Keeps the handlers the base class registers; this override only extends them.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            // SKILLATK1 and SKILLATK2 map to keys ending 1_1 and 1_2.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILLATK1,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff1_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILLATK2,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff1_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The EVENT_6_1 events use the SkillAtkEff2 keys: A, B, C and D map to 2_1, 2_2, 2_3
            // and 2_4.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_6_1_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff2_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_6_1_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff2_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_6_1_C,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff2_3");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The D event extends the group to the 2_4 key.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_6_1_D,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff2_4");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
        }
    }
}
