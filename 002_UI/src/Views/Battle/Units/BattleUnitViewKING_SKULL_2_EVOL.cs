/*
 * Attaches a body effect to this unit for each of four Spine attack events. Each effect name is
 * first resolved through GetUnitSkinViewEffectForAction.
 */
using UnityEngine;
using static FF.EntityView.BattleView;

namespace Views.Battle.Units
{
    public class BattleUnitViewKING_SKULL_2_EVOL : BattleUnitView
    {
        /// <summary>
        /// The event and effect numbering differ: the ExtraAtk1 and ExtraAtk2 events use the Eff4_1
        /// and Eff4_2 effects, while Atk3 and Atk3_2 use Eff3_1 and Eff3_2.
        /// </summary>
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.KING_SKULL_2_EVOL_ExtraAtk1, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_KingSkull_SkillAtkEff4_1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.KING_SKULL_2_EVOL_ExtraAtk2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_KingSkull_SkillAtkEff4_2");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.KING_SKULL_2_EVOL_Atk3, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_KingSkull_SkillAtkEff3_1");
                AddBodyEffect(effectPath, effectPath);
            });
            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.KING_SKULL_2_EVOL_Atk3_2, () => {
                string effectPath = GetUnitSkinViewEffectForAction("SE_KingSkull_SkillAtkEff3_2");
                AddBodyEffect(effectPath, effectPath);
            });
        }
    }
}
