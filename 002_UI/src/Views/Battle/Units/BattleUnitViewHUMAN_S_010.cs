/*
 * Adds two body effects to this unit. One plays on the SE_Carmelita_NormalAtkEff event and the
 * other on SE_Carmelita_SkillAtkEff4. Each uses the skin effect found under its own event name.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewHUMAN_S_010 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            // The normal-attack hook sits alongside the skill hook, and the two handlers share no
            // state.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Carmelita_NormalAtkEff, () =>
            {
                var skillActionEff = GetUnitSkinViewEffectForAction("SE_Carmelita_NormalAtkEff");
                AddBodyEffect(skillActionEff, skillActionEff, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Carmelita_SkillAtkEff4, () =>
            {
                var skillActionEff4 = GetUnitSkinViewEffectForAction("SE_Carmelita_SkillAtkEff4");
                // The resolved name is passed twice, followed by the same clear type, null and 5f
                // as the first handler.
                AddBodyEffect(skillActionEff4, skillActionEff4, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
