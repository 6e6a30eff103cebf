/*
 * Drives a four-part skill whose hits are split between this unit and its target. SetEntity fills
 * the effect-name pools once per entity. OnUBASkillTriggered then stores the skill's target id and
 * resets the hit counter. The Spine handlers read both values: parts 1 and 4 play on this unit,
 * and parts 2 and 3 play on the target's view. SetEntity must therefore run before any handler
 * fires, and OnUBASkillTriggered must run before parts 2 and 3 of each cast.
 */
using System.Collections.Generic;
using DG.Tweening;
using static FF.EntityView.BattleView;
using GameEnums;
using UnityEngine;
using Views.Effect;

namespace Views.Battle.Units
{
    public class BattleUnitViewGOLEM_10 : BattleUnitView
    {
        /// <summary>
        /// Holds three left-side and three right-side shot variants for part 2, and PickShotEffect
        /// alternates between the two lists.
        /// </summary>
        private List<string> LEFT_SHOT_EFFS;
        private List<string> RIGHT_SHOT_EFFS;
        /// <summary>
        /// Holds two variants for part 3, one of which is picked at random on each hit.
        /// </summary>
        private List<string> ATKEFFS3;
        /// <summary>
        /// Stores the entity id of the current skill's target. It is set on trigger and read by the
        /// part 2 and part 3 handlers.
        /// </summary>
        private int _targetEid;
        /// <summary>
        /// Counts the part 2 hits within the current cast so they alternate sides. It is reset to 0
        /// on each trigger.
        /// </summary>
        private int _firstPartAtkEffectCount;

        public override void SetEntity(Entitas.IEntity entity)
        {
            base.SetEntity(entity);
            LEFT_SHOT_EFFS = new List<string>();
            RIGHT_SHOT_EFFS = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                // For i = 0 this builds keys SE_Golem_SkillAtkEff6_2_L_1 and
                // SE_Golem_SkillAtkEff6_2_R_1, and for i = 2 it builds the _L_3 and _R_3 keys.
                // Each key is resolved to the skin's effect name here, so the handlers later do no
                // skin lookups.
                LEFT_SHOT_EFFS.Add(GetUnitSkinViewEffectForAction(string.Format("{0}_L_{1}", "SE_Golem_SkillAtkEff6_2", i + 1)));
                RIGHT_SHOT_EFFS.Add(GetUnitSkinViewEffectForAction(string.Format("{0}_R_{1}", "SE_Golem_SkillAtkEff6_2", i + 1)));
            }
            ATKEFFS3 = new List<string>();
            for (int i = 0; i < 2; i++)
            {
                // Builds keys SE_Golem_SkillAtkEff6_3_1 and SE_Golem_SkillAtkEff6_3_2.
                ATKEFFS3.Add(GetUnitSkinViewEffectForAction(string.Format("{0}_{1}", "SE_Golem_SkillAtkEff6_3", i + 1)));
            }
        }

        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0)
        {
            base.OnUBASkillTriggered(unitE, skillIdx);
            // Looks up the active-skill entity triggered by this unit to learn which entity the
            // hits land on.
            var activeSkillE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);
            _targetEid = activeSkillE.battleTargetInfo.Eid;
            // Resetting here makes the first part 2 hit of every cast start at index 0.
            _firstPartAtkEffectCount = 0;
            ApplySkillMotionSpeed();
        }

        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler)
        {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler);
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Golem_SkillAtkEff6_1, () =>
            {
                var skillActionEff1 = GetUnitSkinViewEffectForAction("SE_Golem_SkillAtkEff6_1");
                AddBodyEffect(skillActionEff1, skillActionEff1, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Golem_SkillAtkEff6_2, () =>
            {
                // If no game object exists for the target id, the hit effect is skipped and the
                // counter is not advanced.
                var finalGo = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                if (finalGo != null)
                {
                    var viewController = finalGo.GetComponent<BattleUnitView>();
                    // The post-increment gives the first hit index 0 and the next hit index 1.
                    var skillActionEff2 = PickShotEffect(_entity.battleFaceDir.Value, _firstPartAtkEffectCount++);
                    viewController.AddBodyEffect(skillActionEff2, skillActionEff2, BodyEffectClearType.ON_BATTLE_WIN
                        , null, 5f);
                }
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Golem_SkillAtkEff6_3, () =>
            {
                var finalGo = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                if (finalGo != null)
                {
                    var viewController = finalGo.GetComponent<BattleUnitView>();
                    // The battle's RandomService is given the battle name along with the two-entry
                    // list.
                    var skillActionEff3 = Contexts.Meta.RandomService.Element(_entityLinkerComp.BtlCtx.battleName.Value, ATKEFFS3);
                    viewController.AddBodyEffect(skillActionEff3, skillActionEff3, BodyEffectClearType.ON_BATTLE_WIN
                        , null, 5f);
                }
            });
            unitSpineEventHandler.AddEventHandler(UnitSpineEvent.SE_Golem_SkillAtkEff6_4, () =>
            {
                var skillActionEff4 = GetUnitSkinViewEffectForAction("SE_Golem_SkillAtkEff6_4");
                AddBodyEffect(skillActionEff4, skillActionEff4, BodyEffectClearType.ON_BATTLE_WIN
                    , null, 5f);
            });
        }

        /// <summary>
        /// Alternates between the side pools by hit index. When facing Left, indices 0 and 2 draw
        /// from LEFT_SHOT_EFFS and index 1 draws from RIGHT_SHOT_EFFS. Any other facing swaps the
        /// two, so index 0 draws from RIGHT_SHOT_EFFS.
        /// </summary>
        private string PickShotEffect(DirX faceDir, int index)
        {
            var battleName = _entityLinkerComp.BtlCtx.battleName.Value;
            if (faceDir == DirX.Left)
            {
                if (index % 2 == 0)
                {
                    return Contexts.Meta.RandomService.Element(battleName, LEFT_SHOT_EFFS);
                }
                else
                {
                    return Contexts.Meta.RandomService.Element(battleName, RIGHT_SHOT_EFFS);
                }
            }
            else
            {
                if (index % 2 == 0)
                {
                    return Contexts.Meta.RandomService.Element(battleName, RIGHT_SHOT_EFFS);
                }
                else
                {
                    return Contexts.Meta.RandomService.Element(battleName, LEFT_SHOT_EFFS);
                }
            }
        }
    }
}
