/*
 * Attaches the SE_Golem_SkillAtkEff5_1 effect to this unit's own body when the matching Spine
 * event fires, in addition to the base handlers.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewGOLEM_4_EVOL : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Golem_SkillAtkEff5_1, () =>
            {
                // The event name is reused as the skin action key for the lookup.
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SE_Golem_SkillAtkEff5_1");
                AddBodyEffect(skillActionEff1, skillActionEff1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
