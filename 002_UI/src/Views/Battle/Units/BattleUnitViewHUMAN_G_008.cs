/*
 * Attaches one skill effect to this unit's own body on the SE_Human_G_SkillAtkEff3 Spine event,
 * after the base handlers are registered.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewHUMAN_G_008 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_G_SkillAtkEff3, () =>
            {
                // The event name serves as the skin action key for the effect name.
                var skillActionEff3 = GetUnitSkinViewEffectForAction("SE_Human_G_SkillAtkEff3");
                AddBodyEffect(skillActionEff3, skillActionEff3, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
