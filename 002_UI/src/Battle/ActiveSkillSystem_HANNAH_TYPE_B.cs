using System.Linq;
using System.Collections.Generic;

using Entitas;

using GameEnums;
using GameData.JsonObject;
using static GameDefineConstants;
using FENVOLIA.Extensions;
using Views;
using Views.ActiveSkill;

namespace Battle
{
    /// <summary>
    /// Hannah's second variant. It places one splash on each of up to atkCount enemies, taken from
    /// the farthest backward, and all land together.
    /// </summary>
    public class ActiveSkillSystem_HANNAH_TYPE_B : ActiveSkillSystemBase
    {
        float HIT_DELAY = 1f + 4f / 60f;

        public ActiveSkillSystem_HANNAH_TYPE_B(BattleContext battleContext)
            : base(battleContext, "HANNAH_TYPE_B_SKILL")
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
                        if (_battleContext.LogicService.IsBtlUnitInCombat(targetE))
                        {
                            var mainPowerPert = (float)skillData.valueA_s / 100f;
                            int atkCount = (int)(float)skillData.valueB_s;
                            var targetingRangeShift = skillData.valueC_s;
                            var atkRange = skillData.valueD_s;
                            var orbHeight = skillData.valueF_s;

                            var targetX = targetE.position.Value.X;
                            // Uses the same backward window from the farthest enemy as type A,
                            // filtered to opponents in combat.
                            var nextTargets = _battleContext.LogicService.GetUnitsInRange(targetX,(skillOwnerE.battleFaceDir.Value == DirX.Right) ? targetX - (float)targetingRangeShift : targetX + (float)targetingRangeShift)
                                .Where(unitE => unitE.battleTeam.Value != skillOwnerE.battleTeam.Value && _battleContext.LogicService.IsBtlUnitInCombat(unitE));

                            if (skillOwnerE.battleFaceDir.Value == DirX.Right)
                                nextTargets = nextTargets.OrderByDescending(unitE => unitE.position.Value.X);
                            else
                                nextTargets = nextTargets.OrderBy(unitE => unitE.position.Value.X);

                            // Caps the hits at atkCount. If fewer units qualify, fewer splashes
                            // spawn, and there is no repetition.
                            nextTargets = nextTargets.Take(atkCount);

                            var viewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;
                            var prefabGroup = skillOwnerE.battleGDUnit.GDUnit.PrefabGroup;

                            var attackEffectIDList = new List<string>()
                            {
                                SkinViewEffectSO.GetStatic(prefabGroup).GetEffectIDForSkin(viewID, "SKILL_HIT"),
                            };

                            var groupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.AfterSuspended);

                            foreach (var target in nextTargets)
                            {
                                // Each splash is centred on its own target. orbHeight sets the
                                // vertical offset, and atkRange sets the splash radius.
                                var splashE = _battleContext.LogicService.CreateSplashAttackEntityByTarget(skillOwnerE, target, groupE.id.Value, (float)atkRange, HIT_DELAY, AttackMode.Hard, false, 1, (float)orbHeight, true);
                                splashE.AddBattleActiveSkillBonus(mainPowerPert);
                                // Only the splash on the farthest enemy counts as the main attack.
                                // If that enemy falls outside the window, no splash is marked
                                // main.
                                if (target == targetE)
                                    splashE.isBattleMainAttack = true;
                                splashE.AddBattleAttackUnitHitEffect(attackEffectIDList, attackEffectIDList, UnitHitEffectType.FrontFacingDir);
                            }
                        }
                    }
                }
            }
        }
    }
}
