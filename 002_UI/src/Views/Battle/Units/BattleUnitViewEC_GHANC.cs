/*
 * Battle unit view that adds Spine event effects and also remembers the target of the most recent
 * skill so that one effect can appear on that target. OnUBASkillTriggered reads the triggered
 * skill entity from the battle context and stores its target id in _targetEid. The SKILLATK2__
 * handler later resolves that id to a game object and shows an effect at its position. Every other
 * added event spawns a body effect on this unit through GetUnitSkinViewEffectForAction and
 * AddBodyEffect. The skill trigger must therefore run before the animation raises SKILLATK2__.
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
    public class BattleUnitViewEC_GHANC : BattleUnitView
    {
        /// <summary>
        /// Entity id of the current skill's target, written by OnUBASkillTriggered and read by the
        /// SKILLATK2__ handler; until a skill triggers, it holds its default value.
        /// </summary>
        private int _targetEid;
        /// <summary>
        /// Lets the base class handle the trigger first, then records the target of the skill that
        /// was just activated.
        /// </summary>
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            // Finds the skill entity by the unit's id; the code then reads its target info without
            // a null check, so a triggered skill entity must exist for this unit.
            var skillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            // Each new trigger overwrites the previous target, so SKILLATK2__ always uses the most
            // recent skill's target.
            _targetEid = skillE.battleTargetInfo.Eid;
        }
        
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILLATK1,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff1_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILLATK2,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff1_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            // Unlike the body effects, this one is shown at the target's location rather than on
            // this unit.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILLATK2__,
                delegate
                {
                    // Resolves the stored entity id to its game object; this returns null when no
                    // object is registered for that id, such as a target already removed.
                    var targetGo = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                    
                    // When the target cannot be found, the effect is skipped instead of being
                    // shown at a wrong place.
                    if (targetGo != null)
                    {
                        var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff1_3");

                        // Parents the effect under this unit's transform parent at the target's
                        // local position, facing this entity's battleFaceDir, and tags it with the
                        // battle context's battle name.
                        BattleEffectController.ShowSimpleEffect(this.transform.parent, targetGo.transform.localPosition, _entity.battleFaceDir.Value, effect, _entityLinkerComp.BtlCtx.battleName.Value);
                    }
                }
            );
            
            // Evt_5_1_A, B and D map to keys ending 5_1, 5_2 and 5_4; no handler is added here for
            // a C event.
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_1_A,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff5_1");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_1_B,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff5_2");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_1_D,
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SE_shadow_SkillAtkEff5_4");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
        }
    }
}
