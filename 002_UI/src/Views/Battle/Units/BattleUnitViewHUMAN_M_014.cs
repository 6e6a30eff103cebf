/*
 * Responds to the single SE_Human_M_SkillAtkEff3 event by attaching two effects to this unit's
 * body.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewHUMAN_M_014 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_M_SkillAtkEff3, () =>
            {
                // Here the event name is not the lookup key. Each part is resolved under its own
                // suffixed key, _3_1 and then _3_2, and the parts are added in that order.
                var skillActionEff3_1 = GetUnitSkinViewEffectForAction("SE_Human_M_SkillAtkEff3_1");
                AddBodyEffect(skillActionEff3_1, skillActionEff3_1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
                var skillActionEff3_2 = GetUnitSkinViewEffectForAction("SE_Human_M_SkillAtkEff3_2");
                // The second effect is added after the first with the same clear type and
                // arguments.
                AddBodyEffect(skillActionEff3_2, skillActionEff3_2, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
