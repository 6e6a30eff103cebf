/*
 * Drives the SALVADOR unit's attack and skill effects, some of which are placed on the attack's
 * target rather than on the unit itself. When an attack or skill begins, the animator is triggered
 * and the target's entity ID is stored in _targetEid. The Spine events that follow use that ID to
 * find the target's view. During a skill, the shot effect alternates between the left and right
 * pools built in SetEntity, and _firstPartAtkEffectCount is reset at each trigger so the
 * alternation restarts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using DG.Tweening;
using static FF.EntityView.BattleView;
using Views.ActiveSkill;
using Views.Effect;
using Random = UnityEngine.Random;

namespace Views.Battle.Units {
    public class BattleUnitViewSALVADOR : BattleUnitView {
        /// <summary>
        /// Six skin-resolved shot effect IDs per side, filled in SetEntity; PickShotEffect draws
        /// from them, so SetEntity must run before any SALVADOR_EFF4 event.
        /// </summary>
        private List<string> LEFT_SHOT_EFFS;
        private List<string> RIGHT_SHOT_EFFS;

        public override void SetEntity(Entitas.IEntity entity) {
            base.SetEntity(entity);

            LEFT_SHOT_EFFS = new List<string>();
            RIGHT_SHOT_EFFS = new List<string>();

            var skinEffectSO = SkinViewEffectSO.GetStatic("SALVADOR");
            // i runs from 0 to 5, so the keys end in _1 through _6 for each side.
            for (int i = 0; i < 6; i++) {
                LEFT_SHOT_EFFS.Add(skinEffectSO.GetEffectIDForSkin(
                    _entity.battleGDUnit.GDUnit.ViewID,
                    $"SE_Salvador_SkillAtkMove_L_{i + 1}"
                ));
                RIGHT_SHOT_EFFS.Add(skinEffectSO.GetEffectIDForSkin(
                    _entity.battleGDUnit.GDUnit.ViewID,
                    $"SE_Salvador_SkillAtkMove_R_{i + 1}"
                ));
            }
        }

        protected override void SetUnitSpineEventHandlers(UnitSpineEventHandler unitSpineEventHandler) {
            base.SetUnitSpineEventHandlers(unitSpineEventHandler); // SpineEvent Priority 체계 준수

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SALVADOR_EFF1, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_Salvador_NormalAtkEff1");
                string assetName = assetBundlePath; // 이름 변경안되게

                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null,
                    5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SALVADOR_EFF2, () => {
                // The target's game object is found through the object lookup by the stored
                // _targetEid; if none is found, no effect is shown.
                var entity = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                if (entity != null) {
                    var targetUnitView = entity.GetComponent<BattleUnitView>();
                    var assetEffBundlePath_L = GetUnitSkinViewEffectForAction("SE_Salvador_NormalAtkBack_L");
                    var assetEffBundlePath_R = GetUnitSkinViewEffectForAction("SE_Salvador_NormalAtkBack_R");

                    // The back effect goes on the target's body, and the variant is picked by this
                    // unit's facing, not the target's.
                    if (_entity.battleFaceDir.Value == GameEnums.DirX.LEFT) {
                        targetUnitView.AddBodyEffect(assetEffBundlePath_L, assetEffBundlePath_L,
                            BodyEffectClearType.BATTLE_ENDED, null,
                            5f);
                    }
                    else {
                        targetUnitView.AddBodyEffect(assetEffBundlePath_R, assetEffBundlePath_R,
                            BodyEffectClearType.BATTLE_ENDED, null,
                            5f);
                    }
                }
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SALVADOR_EFF3, () => {
                var assetBundlePath = GetUnitSkinViewEffectForAction("SE_SkillTrigger_L");
                string assetName = assetBundlePath;

                AddBodyEffect(assetBundlePath, assetName, BodyEffectClearType.BATTLE_ENDED, null, 5f);
            });

            unitSpineEventHandler.AddEventHandler(GameEnums.UnitSpineEvent.SALVADOR_EFF4, () => {
                var entity = _entityLinkerComp.ObjLookup.GetGameObject(_targetEid);
                if (entity != null) {
                    var targetUnitView = entity.GetComponent<BattleUnitView>();
                    // The post-increment passes the count before adding one, so the first EFF4
                    // after a skill trigger uses index 0, the next uses 1, and so on.
                    var actualAssetBundlePath = PickShotEffect(
                        _entity.battleFaceDir.Value,
                        _firstPartAtkEffectCount++
                    );
                    targetUnitView.AddBodyEffect(actualAssetBundlePath, actualAssetBundlePath,
                        BodyEffectClearType.BATTLE_ENDED, null,
                        5f);
                }
            });
        }

        /// <summary>
        /// Reset to 0 in OnUBASkillTriggered and advanced by each SALVADOR_EFF4 event.
        /// </summary>
        private int _firstPartAtkEffectCount; // UBASkill 문제로 멤버 변수로 우회

        protected override void OnUBABeginAttack(BattleEntity unitE) {
            ValidateBeginAttackMotionState(unitE);
            bodyAnimator.SetInteger("attack_type", 3);
            bodyAnimator.SetTrigger("attack");

            // Picks the first entity whose attacker info is this unit and that is a melee main
            // attack; its target ID becomes the one the EFF2 and EFF4 handlers use.
            var hitUnitE =
                _entityLinkerComp.BtlCtx.GetEntitiesWithBattleAttackerInfo(_entity.id.Value).AsEnumerable()
                .Where(e => e.hasBattleAttackMode && e.battleAttackMode.Value == GameEnums.AttackMode.MELEE
                && e.isBattleMainAttack ).FirstOrDefault();

            _targetEid = hitUnitE.battleTargetInfo.Eid;

            ApplyAtkMotionSpeed();
        }

        private int _targetEid;

        protected override void OnUBASkillTriggered(BattleEntity unitE, int skillIdx = 0) {
            // Random.Range with int arguments excludes the upper bound, so one of SKILL_skill_1,
            // _2 or _3 is triggered.
            bodyAnimator.SetTrigger($"SKILL_skill_{Random.Range(1, 4)}");

            var triggeredActiveE = _entityLinkerComp.BtlCtx.GetEntityWithBattleActiveSkillTriggered(unitE.id.Value);

            _targetEid = triggeredActiveE.battleTargetInfo.Eid;

            _firstPartAtkEffectCount = 0;
            ApplySkillMotionSpeed(); // 스킬 속도 즉시 전달
        }

        /// <summary>
        /// Alternates sides by index parity and flips the pattern with facing. Facing LEFT, even
        /// indexes draw from the left pool and odd ones from the right; facing any other way it is
        /// the reverse. For example, facing RIGHT, indexes 0, 1, 2 draw right, left, right. Within
        /// a pool, the meta random service picks the element, given the battle name.
        /// </summary>
        private string PickShotEffect(GameEnums.DirX faceDir, int index) {
            string battleName = _entityLinkerComp.BtlCtx.battleName.Value;
            if (faceDir == GameEnums.DirX.LEFT) {
                if (index % 2 == 0) {
                    return Contexts.Meta.RandomService.Element(battleName, LEFT_SHOT_EFFS);
                }

                return Contexts.Meta.RandomService.Element(battleName, RIGHT_SHOT_EFFS);
            }
            else {
                if (index % 2 == 0) {
                    return Contexts.Meta.RandomService.Element(battleName, RIGHT_SHOT_EFFS);
                }

                return Contexts.Meta.RandomService.Element(battleName, LEFT_SHOT_EFFS);
            }
        }
    }
}
