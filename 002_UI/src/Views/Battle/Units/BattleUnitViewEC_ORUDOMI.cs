/*
 * Battle unit view that adds five Spine animation events to the base handlers, and each one spawns
 * a body effect. After base registration, every delegate resolves its effect key through
 * GetUnitSkinViewEffectForAction at the moment the event fires. It then adds the effect with
 * AddBodyEffect under the BattleEnd clear type. The events share no state, so each can fire in any
 * order.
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
    public class BattleUnitViewEC_ORUDOMI : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Keeps the base class's handlers registered; this override only adds to them.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            // EVENT_A, EVENT_B and EVENT_C map to the SkillAtkEff7 keys, so A gives 7_1, B gives
            // 7_2 and C gives 7_3.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff7_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff7_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_C,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff7_3");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The EVENT_4_1 events use the SkillAtkEff8 keys, not SkillAtkEff4: A gives 8_1 and B
            // gives 8_2.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_1_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff8_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_1_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff8_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
        }
    }
}
