/*
 * Resolves the HANNAH type A skill after its skill entity is flagged destroyed. It picks the
 * farthest enemy and collects opponents still in combat in a strip running from that enemy back
 * toward the owner. It orders them from the far end and pads the list to the configured hit count.
 * Only one melee attack entity is created here; it carries the power multiplier, the hit count and
 * the padded target ID list as components, and is marked as the main attack. The owner is then
 * untargetable to opponents for NONTARGET_DURATION seconds.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Entitas;
using Views.ActiveSkill;

using GameEnums;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;
using Views;

namespace Battle
{
    public class ActiveSkillSystem_HANNAH_TYPE_A : ActiveSkillSystemBase
    {
        /// <summary>
        /// 1 + 4/60, about 1.067 seconds before the first hit lands.
        /// </summary>
        float FIRST_HIT_DELAY = 1f + 4f / 60f;
        float NONTARGET_DURATION = 2.9f;

        public ActiveSkillSystem_HANNAH_TYPE_A(BattleContext battleContext)
            : base(battleContext, "HANNAH_TYPE_A_SKILL")
		{
		}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var skillE in entities)
            {
                if (skillE.isBattleDestroyed)
                {
                    var skillOwnerE = _battleContext.GetEntityWithId(skillE.battleActiveSkillTriggered.OwnerEID);
                    if (IsOwnerValid(skillOwnerE))
                    {
                        var skillID = skillE.battleActiveSkillTriggered.SkillID;
                        var skillData = _gdSkillDic[skillID];

                        var targetE = _battleContext.LogicService.GetFarthestUnit(skillOwnerE, TeamType.Enemy);
                        // Nothing is created, and the owner gets no untargetable status, when the
                        // farthest enemy is not in combat.
                        if (_battleContext.LogicService.IsBtlUnitInCombat(targetE))
                        {
                            var mainPowerPert = (float)skillData.valueA_s / 100f;
                            // Cast to float and then truncated to int, so 3.9 gives three hits.
                            int atkCount = (int)(float)skillData.valueB_s;
                            var targetingRangeShift = skillData.valueC_s;

                            var targetX = targetE.position.Value.X;
                            // The strip runs from the target's X back by targetingRangeShift
                            // toward the owner: the shift is subtracted when facing right and
                            // added when facing left. Only opponents of the owner's team that are
                            // in combat are kept.
                            var nextTargets = _battleContext.LogicService.GetUnitsInRange(targetX,(skillOwnerE.battleFaceDir.Value == DirX.Right) ? targetX - (float)targetingRangeShift : targetX + (float)targetingRangeShift)
                                .Where(unitE => unitE.battleTeam.Value != skillOwnerE.battleTeam.Value && _battleContext.LogicService.IsBtlUnitInCombat(unitE));

                            // Facing right, a higher X is farther away, so descending X puts the
                            // farthest unit first; facing left, ascending X does the same.
                            if (skillOwnerE.battleFaceDir.Value == DirX.Right)
                                nextTargets = nextTargets.OrderByDescending(unitE => unitE.position.Value.X);
                            else
                                nextTargets = nextTargets.OrderBy(unitE => unitE.position.Value.X);

                            // IDs are stored as ObscuredInt, the type the target list component is
                            // given.
                            var nextTargetIDs = nextTargets.Select(unitE => (ObscuredInt)unitE.id.Value).ToList();

                            int index = 0;
                            // Repeats earlier IDs in order until the list reaches atkCount.
                            // Because index also walks over the entries just appended, targets A
                            // and B with 5 hits become A, B, A, B, A.
                            while (nextTargetIDs.Count < atkCount)
                                nextTargetIDs.Add(nextTargetIDs[index++]);


                            var viewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;
                            var prefabGroup = skillOwnerE.battleGDUnit.GDUnit.PrefabGroup;

                            var attackEffectIDList = new List<string>()
                            {
                                SkinViewEffectSO.GetStatic(prefabGroup).GetEffectIDForSkin(viewID, "SKILL_HIT"),
                            };



                            // The first entry of the ordered list, the one at the far end, becomes
                            // the melee target.
                            var mainTargetE = _battleContext.GetEntityWithId(nextTargetIDs.First());
                            var groupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.AfterSuspended);
                            var mainE = _battleContext.LogicService.CreateMeleeAttackEntity(skillOwnerE, mainTargetE, groupE.id.Value, FIRST_HIT_DELAY, AttackMode.Hard, 1, true);
                            mainE.AddBattleActiveSkillBonus(mainPowerPert);
                            mainE.AddBattleUnitHANNAHTypeASkillAttack(atkCount);
                            mainE.AddBattleUnitHANNAHTypeASkillTargetList(nextTargetIDs);
                            mainE.isBattleMainAttack = true;
                            mainE.AddBattleAttackUnitHitEffect(attackEffectIDList, attackEffectIDList, UnitHitEffectType.FrontFacingDir);
                            _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(skillOwnerE, NONTARGET_DURATION);
                        }
                    }
                }
            }
        }
    }
}
