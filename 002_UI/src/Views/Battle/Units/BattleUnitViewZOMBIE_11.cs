/*
 * Hooks the generic SKILL_EFF_1 and SKILL_EFF_2 Spine events. Each one attaches the skin effect
 * found under the same key to this unit's own body.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewZOMBIE_11 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            // These generic event names are used directly as the skin action keys.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILL_EFF_1, () =>
            {
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SKILL_EFF_1");
                AddBodyEffect(skillActionEff1, skillActionEff1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILL_EFF_2, () =>
            {
                var skillActionEff2 = GetUnitSkinViewEffectForAction("SKILL_EFF_2");
                // This handler is independent of the first and shares no state with it.
                AddBodyEffect(skillActionEff2, skillActionEff2, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
