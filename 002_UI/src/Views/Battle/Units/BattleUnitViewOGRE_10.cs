/*
 * Adds two Spine handlers after the base set, each attaching one effect to this unit's body.
 * OGRE_10_ExtraAtk1 shows SE_Ogre_SkillAtkEff1 and OGRE_10_ExtraAtk2 shows SE_Ogre_SkillAtkEff2_1,
 * both resolved through GetUnitSkinViewEffectForAction first.
 */
using UnityEngine;
using static FF.EntityView.BattleView;

namespace Views.Battle.Units
{
    public class BattleUnitViewOGRE_10 : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OGRE_10_ExtraAtk1, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Ogre_SkillAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.OGRE_10_ExtraAtk2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Ogre_SkillAtkEff2_1");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
}
