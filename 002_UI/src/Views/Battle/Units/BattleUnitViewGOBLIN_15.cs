/*
 * Registers two Goblin skill events on top of the base handlers. Each event attaches the skin
 * effect found under its own event name to this unit's body.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewGOBLIN_15 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            // The handlers are independent of each other, and neither keeps state between firings.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Goblin_SkillAtkEff3_1, () =>
            {
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SE_Goblin_SkillAtkEff3_1");
                // The resolved effect name serves as both of the first two arguments.
                AddBodyEffect(skillActionEff1, skillActionEff1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
            // The second part resolves its own key, so the two parts can map to different skin
            // effects.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Goblin_SkillAtkEff3_2, () =>
            {
                var skillActionEff2 = GetUnitSkinViewEffectForAction("SE_Goblin_SkillAtkEff3_2");
                AddBodyEffect(skillActionEff2, skillActionEff2, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
