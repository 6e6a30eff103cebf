/*
 * Adds one Spine handler after the base set: KING_SLIME_ExtraAtk resolves
 * SE_KingSlime_SkillAtkEff1 through GetUnitSkinViewEffectForAction and attaches it to this unit's
 * body.
 */
using UnityEngine;
using static FF.EntityView.BattleView;

namespace Views.Battle.Units
{
    public class BattleUnitViewKING_SLIME : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.KING_SLIME_ExtraAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_KingSlime_SkillAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
}
