/*
 * On the SE_Human_L_SkillAtkEff6_1 event, spawns a standalone effect at this unit's local position
 * under its parent instead of attaching the effect to its body.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewHUMAN_L_019 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_L_SkillAtkEff6_1, () =>
            {
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SE_Human_L_SkillAtkEff6_1");
                // The direction is fixed to DirX.Left rather than read from the unit's facing. The
                // battle name and the 1f, 5f, false, false arguments are passed to
                // BattleEffectController as given.
                BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, DirX.Left, skillActionEff1, _entityLinkerComp.BtlCtx.battleName.Value
                                                            , 1f, 5f, false, false);
            });
        }
    }
}
