/*
 * Battle unit view that adds four Spine animation events to the base wiring, and each event spawns
 * a body effect on the unit. After the base registration, each delegate resolves an effect key
 * through GetUnitSkinViewEffectForAction when its event fires and passes it to AddBodyEffect with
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
    public class BattleUnitViewEC_MEZHEIK : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Called first so the handlers the base class installs are kept alongside the ones
            // below.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            // Evt_5_1_A and Evt_5_1_B map to keys ending 5_1 and 5_2.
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
            
            // EVENT_7 and EVENT_8 map to the SkillAtkEff6 keys: EVENT_7 gives 6_1 and EVENT_8
            // gives 6_2.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_7,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff6_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_8,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff6_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );

        }
    }
}
