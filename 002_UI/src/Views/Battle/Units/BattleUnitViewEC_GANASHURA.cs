/*
 * Battle unit view that adds six Spine animation events on top of the base handlers, and each
 * event spawns a body effect. SetUnitSpineEventHandlers calls the base version first, then
 * attaches a delegate per event. Each delegate looks up an effect key through
 * GetUnitSkinViewEffectForAction when the event fires and passes the result to AddBodyEffect with
 * BattleEnd clearing. The handlers are independent and share no state.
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
    public class BattleUnitViewEC_GANASHURA : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Keeps the base class's handler registration; without it, only the events added below
            // would be wired by this override.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);

            // EVENT_3 uses the NormalAtkEff3 key, while the SKILLATK events below use the
            // SkillAtkEff1 keys.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_3,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_NormalAtkEff3");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // SKILLATK1 and SKILLATK2 map to keys ending 1_1 and 1_2, so the event's number
            // becomes the key's last digit.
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
            
            // The EVENT_6_1 events map to the SkillAtkEff2 keys, not SkillAtkEff6: A gives 2_1, B
            // gives 2_2 and C gives 2_3.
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
        }
    }
}
