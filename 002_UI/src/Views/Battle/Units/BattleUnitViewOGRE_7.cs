/*
 * Adds two Spine handlers after the base set: one spawns a free-standing effect, and the other
 * attaches an effect to this unit's body.
 */
using UnityEngine;
using static FF.EntityView.BattleView;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewOGRE_7 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OGRE_7_AddedSkillAtk1, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Ogre_SkillAtkEff3_1");
                // Shown under the parent transform at the unit's current local position and always
                // facing Left, whatever the unit's own facing, instead of being attached to the
                // body.
                BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, GameEnums.DirX.Left, effectPath, _entityLinkerComp.BtlCtx.battleName.Value);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OGRE_7_AddedSkillAtk2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Ogre_SkillAtkEff4_1");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
}
