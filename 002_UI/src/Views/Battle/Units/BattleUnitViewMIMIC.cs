/*
 * Adds one Spine handler after the base set: MIMIC_ExtraAtk resolves SE_Mimic_SkillAtkEff1 through
 * GetUnitSkinViewEffectForAction and attaches it to this unit's body.
 */
using UnityEngine;
using static FF.EntityView.BattleView;

namespace Views.Battle.Units
{
    public class BattleUnitViewMIMIC : BattleUnitView
    {
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.MIMIC_ExtraAtk, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_Mimic_SkillAtkEff1");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
}
