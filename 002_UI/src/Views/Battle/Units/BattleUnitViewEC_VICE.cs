/*
 * Battle unit view that adds four Spine animation events to the inherited handlers, each spawning
 * a body effect on the unit. Each delegate resolves its effect key through
 * GetUnitSkinViewEffectForAction when the event fires and hands the result to AddBodyEffect with
 * the BattleEnd clear type.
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
    public class BattleUnitViewEC_VICE : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Called first so the base class's handlers remain installed.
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
            
            // The EVENT_6_1 events use the SkillAtkEff2 keys: A gives 2_1 and B gives 2_2.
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
        }
    }
}
