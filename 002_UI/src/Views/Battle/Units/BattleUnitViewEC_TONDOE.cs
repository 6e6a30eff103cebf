/*
 * Battle unit view that adds five Spine animation events to the base wiring, each of which spawns
 * a body effect. SetUnitSpineEventHandlers calls the base version, then attaches one delegate per
 * event. When its event fires, each delegate resolves an effect key through
 * GetUnitSkinViewEffectForAction and adds the effect with AddBodyEffect under BattleEnd clearing.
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
    public class BattleUnitViewEC_TONDOE : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Preserves the base class's handler registration ahead of the additions.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            // EVENT_3_1_A and EVENT_3_1_B map to keys ending 3_1 and 3_2.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_3_1_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff3_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_3_1_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff3_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The EVENT_4_2 events A, B and C map in order to keys ending 4_1, 4_2 and 4_3.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_2_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff4_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_2_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff4_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_2_C,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff4_3");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
        }
    }
}
