/*
 * Battle unit view that adds six animation events to the Spine event wiring inherited from
 * BattleUnitView, and each event spawns a body effect. SetUnitSpineEventHandlers first lets the
 * base class register its handlers, then attaches one delegate per event. When the animation fires
 * one of these events, its delegate resolves an effect by key through
 * GetUnitSkinViewEffectForAction and hands it to AddBodyEffect with the BattleEnd clear type. No
 * state is kept between events.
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
    public class BattleUnitViewEC_BAZIK : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Runs before the additions so the handlers that BattleUnitView registers are still
            // installed; removing this call would skip the base class's registrations.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);

            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.NORMALATK1,
                delegate
                {
                    // The key is resolved when the event fires, not when the handler is
                    // registered, so the unit's skin at that moment decides which effect is used.
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_NormalAtkEff1");
                    // The same resolved effect is passed as both effect arguments, and
                    // BodyEffectClearType.BattleEnd selects the clear rule.
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The three EVENT_4_2 events map in order to keys ending 4_1, 4_2 and 4_3, so suffix A
            // gives 4_1 and C gives 4_3.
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
            
            // Evt_5_1_A and Evt_5_1_B follow the same pattern and map to the 5_1 and 5_2 effect
            // keys.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_1_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff5_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_1_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff5_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );

        }
    }
}
