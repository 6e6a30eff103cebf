/*
 * Battle unit view that adds six Spine event effects and records the target of each triggered
 * skill. OnUBASkillTriggered looks up the active skill entity for this unit and copies its target
 * id into _targetEid. SetUnitSpineEventHandlers keeps the base wiring and attaches one delegate
 * per event; each delegate resolves an effect key through GetUnitSkinViewEffectForAction when the
 * event fires and adds it with AddBodyEffect and BattleEnd clearing.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using static FF.EntityView.BattleView;
using GameEnums;
using Spine;
using Spine.Unity;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewEC_LUGENSHURA : BattleUnitView
    {
        /// <summary>
        /// Target entity id copied from the most recently triggered skill; each trigger overwrites
        /// it.
        /// </summary>
        private int _targetEid;
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            // Lets the base class process the trigger before the target is read.
            base.OnUBASkillTriggered(unitE, skillIdx);
            // Requires a triggered skill entity for this unit's id, because its battleTargetInfo
            // is read right away with no null check.
            var skillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            _targetEid = skillE.battleTargetInfo.Eid;
        }
        
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // Preserves the handlers registered by the base class before these events are added.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            // EVENT_3_1_A and EVENT_3_1_B map to keys ending 3_1 and 3_2.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_3_1_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff3_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_3_1_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff3_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The third event of this group does not follow the numbered key pattern and uses the
            // SE_SkillThrow key instead.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_3_1_C,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_SkillThrow");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // The EVENT_4_2 events A, B and C map in order to keys ending 4_1, 4_2 and 4_3.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_2_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff4_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_2_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff4_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.EVENT_4_2_C,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff4_3");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
        }
    }
}
