/*
 * Builds on the BattleUnitViewCARMELITA view with a three-part skill. Parts 1 and 3 play on this
 * unit's body, while part 2 plays a randomly chosen hit effect on the target. OnUBASkillTriggered
 * stores the target id that the part 2 handler resolves, so it must run first in each cast.
 */
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewNM_ALIETTE : BattleUnitViewCARMELITA
    {
        private int _targetEid;
        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            var activeSkillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            // Copies the target of the active skill entity triggered by this unit.
            _targetEid = activeSkillE.battleTargetInfo.Eid;
        }

        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            // The BattleUnitViewCARMELITA registrations run first, so their handlers stay
            // registered alongside these.
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_M_SkillAtkEff7_1, () =>
            {
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SE_Human_M_SkillAtkEff7_1");
                AddBodyEffect(skillActionEff1, skillActionEff1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_M_SkillAtkEff7_2, () =>
            {
                var finalGo = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                // The hit is skipped when the target has no game object.
                if (finalGo != null)
                {
                    var viewController = finalGo.GetComponent<BattleUnitView>();
                    // The key number comes from truncating Random.Range(0f, 4f) and adding 1. A
                    // draw of 2.7 becomes 2 and then ATK_EFF_3, so draws below 4 map to ATK_EFF_1
                    // through ATK_EFF_4.
                    var actionKey = string.Format("ATK_EFF_{0}", (int)Random.Range(0f, 4f) + 1);
                    // This uses Unity's Random rather than the battle RandomService, so the choice
                    // does not depend on the battle name.
                    var skillActionEff2 = GetUnitSkinViewEffectForAction(actionKey);
                    viewController.AddBodyEffect(skillActionEff2, skillActionEff2, BodyEffectClearType.ON_BATTLE_WIN
                        , null, 5f);
                }
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Human_M_SkillAtkEff7_3, () =>
            {
                // The third part returns to this unit's own body and is independent of the target.
                var skillActionEff3 = GetUnitSkinViewEffectForAction("SE_Human_M_SkillAtkEff7_3");
                AddBodyEffect(skillActionEff3, skillActionEff3, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }
    }
}
