/*
 * Battle unit view that adds two Spine events and remembers the target of the latest skill so that
 * one effect can be drawn on that target. OnUBASkillTriggered copies the triggered skill's target
 * id into _targetEid. Evt_5_A adds a body effect to this unit. Evt_5_B resolves the stored id to
 * the target's game object and shows an effect at the target's position. A skill must therefore
 * trigger before the animation raises Evt_5_B, or the handler uses a stale or default id.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using static FF.EntityView.BattleView;
using GameEnums;
using Spine;
using Spine.Unity;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewSKELETON_12 : BattleUnitView
    {
        /// <summary>
        /// Target entity id of the most recent skill; it is written on each trigger and read by the
        /// Evt_5_B handler.
        /// </summary>
        private int _targetEid;
        /// <summary>
        /// Runs the base trigger handling first, then looks up this unit's active skill entity by
        /// id and reads its target; that entity must exist because the code does not check for
        /// null.
        /// </summary>
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            var skillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            _targetEid = skillE.battleTargetInfo.Eid;
        }
        
        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_A, 
                delegate
                {
                    var effect = GetUnitSkinViewEffectForAction("SKILL_EFF");
                    AddBodyEffect(effect, effect, BodyEffectClearType.BattleEnd);
                }
            );
            
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.Evt_5_B, 
                delegate
                {
                    // Looks up the game object for the stored target id at the moment the event
                    // fires, so a target removed since the trigger yields null.
                    var targetGo = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                    // A missing target skips the effect entirely.
                    if (targetGo != null)
                    {
                        // Takes the target's transform from its BattleUnitView component, not from
                        // the game object directly.
                        var targetView = targetGo.GetComponent<BattleUnitView>();
                        var effect = GetUnitSkinViewEffectForAction("SE_Skeleton_SkillAtkEff2_2");
                        
                        // The effect is parented to the target's parent at the target's local
                        // position, so it lands on the target in that space; it uses this unit's
                        // facing from _faceDirComp and the battle context's battle name.
                        BattleEffectController.ShowSimpleEffect(targetView.transform.parent, targetView.transform.localPosition, _faceDirComp.FaceDir, effect, _entityLinkerComp.BtlCtx.battleName.Value);
                    }
                }
            );
        }
    }
}
