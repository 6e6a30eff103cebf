/*
 * Battle unit view that adds one Spine event, Evt_8_1, after the base handlers. When the event
 * fires, the effect keyed SKILL_EFF is looked up through the unit's skin and added as a body
 * effect under BattleEnd clearing.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using static FF.EntityView.BattleView;
using GameEnums;
using Spine;
using Spine.Unity;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewWOLF_8 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_8_1, 
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SKILL_EFF");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
        }
    }
}
