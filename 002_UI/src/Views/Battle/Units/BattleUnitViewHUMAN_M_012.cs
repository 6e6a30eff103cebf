/*
 * Plays SE_Human_M_SkillAtkEff10 on the skill's target rather than on this unit.
 * OnUBASkillTriggered stores the target id when the skill starts, and the Spine handler later
 * resolves that id to a game object. The trigger must therefore come before the event in each
 * cast.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewHUMAN_M_012 : BattleUnitView
    {
        private int _targetEid;
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            var activeSkillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            // Stores the target id of the active skill entity triggered by this unit.
            _targetEid = activeSkillE.battleTargetInfo.Eid;
        }

        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_M_SkillAtkEff10, () =>
            {
                // If no game object is registered for the stored id, nothing is shown.
                var finalGo = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                if (finalGo != null)
                {
                    var viewController = finalGo.GetComponent<BattleUnitView>();
                    // The effect name comes from this unit's skin, but the effect is attached
                    // through the target's view.
                    var skillActionEff10 = GetUnitSkinViewEffectForAction("SE_Human_M_SkillAtkEff10");
                    viewController.AddBodyEffect(skillActionEff10, skillActionEff10, BodyEffectClearType.ON_BATTLE_WIN
                        , null, 5f);
                }
            });
        }
    }
}
