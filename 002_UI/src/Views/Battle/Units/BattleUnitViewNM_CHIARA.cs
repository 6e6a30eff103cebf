/*
 * Attaches one skill effect to this unit's own body on the SE_Human_M_SkillAtkEff4 Spine event,
 * after the base handlers are registered.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewNM_CHIARA : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_M_SkillAtkEff4, () =>
            {
                // The event name serves as the skin lookup key.
                var skillActionEff4 = GetUnitSkinViewEffectForAction("SE_Human_M_SkillAtkEff4");
                AddBodyEffect(skillActionEff4, skillActionEff4, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
