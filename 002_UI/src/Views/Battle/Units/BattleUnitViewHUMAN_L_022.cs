/*
 * Adds two skill visuals to the base view. On SE_Human_L_SkillAtkEff7_1, an effect is attached to
 * this unit's body. On SKILL_ACTION_FRAME_1, a standalone SE_SkillThrow effect is spawned at the
 * unit's position. OnUBASkillTriggered also records the target entity id of the triggered skill.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewHUMAN_L_022 : BattleUnitView
    {
        private int _targetEid;
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            // Finds the active-skill entity keyed by this unit's id and copies that skill's target
            // id.
            var activeSkillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            _targetEid = activeSkillE.battleTargetInfo.Eid;
        }

        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_L_SkillAtkEff7_1, () =>
            {
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SE_Human_L_SkillAtkEff7_1");
                AddBodyEffect(skillActionEff1, skillActionEff1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SKILL_ACTION_FRAME_1, () =>
            {
                // The lookup key SE_SkillThrow differs from the event name that triggers this
                // handler.
                var skillActionThrow = GetUnitSkinViewEffectForAction("SE_SkillThrow");
                // Unlike the body effect, this one is placed under the parent at the unit's local
                // position and is oriented by the unit's current facing.
                BattleEffectController.ShowSimpleEffect(transform.parent, transform.localPosition, _entity.battleFaceDir.Value, skillActionThrow, _entityLinkerComp.BtlCtx.battleName.Value
                                                            , 1f, 5f, false, false);
            });
        }
    }
}
