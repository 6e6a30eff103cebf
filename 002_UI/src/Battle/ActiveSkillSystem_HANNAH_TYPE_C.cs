using System.Collections.Generic;
using Debug = FENVOLIA.Debug;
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
    /// Hannah's third variant. It makes atkCount melee hits on the farthest enemy, spaced five 30
    /// fps frames apart.
    /// </summary>
    public class ActiveSkillSystem_HANNAH_TYPE_C : ActiveSkillSystemBase
    {
        float FIRST_HIT_DELAY = 1f + 4f / 60f;

        public ActiveSkillSystem_HANNAH_TYPE_C(BattleContext battleContext)
            : base(battleContext, "HANNAH_TYPE_C_SKILL")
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
                    if (IsOwnerValid(skillOwnerE) == true)
                    {
                        var skillID = skillE.battleActiveSkillTriggered.SkillID;
                        var skillData = _gdSkillDic[skillID];

                        var targetE = _battleContext.LogicService.GetFarthestUnit(skillOwnerE, TeamType.Enemy);
                        if (_battleContext.LogicService.IsBtlUnitInCombat(targetE))
                        {
                            var mainPowerPert = (float)skillData.valueA_s / 100f;
                            int atkCount = (int)(float)skillData.valueB_s;

                            var viewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;
                            var prefabGroup = skillOwnerE.battleGDUnit.GDUnit.PrefabGroup;

                            var attackEffectIDList = new List<string>()
                            {
                                SkinViewEffectSO.GetStatic(prefabGroup).GetEffectIDForSkin(viewID, "SKILL_HIT"),
                            };

                            var groupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.AfterSuspended);
                            for (int i = 0; i < atkCount; i++)
                            {
                                // Hit i lands at about 1.067 + i × 0.167 s. For example, the third
                                // hit (i = 2) lands at about 1.4 s.
                                var attackE = _battleContext.LogicService.CreateMeleeAttackEntity(skillOwnerE, targetE, groupE.id.Value, FIRST_HIT_DELAY + i * 5f / 30f, AttackMode.Hard, 1, true);
                                attackE.AddBattleActiveSkillBonus(mainPowerPert);
                                attackE.AddBattleAttackUnitHitEffect(attackEffectIDList, attackEffectIDList, UnitHitEffectType.FrontFacingDir);

                                // Only the first hit is flagged as the main attack.
                                if (i == 0)
                                    attackE.isBattleMainAttack = true;
                            }
                            // Set once after scheduling so other systems know the type C attack
                            // sequence has begun. It is set even when atkCount is zero.
                            skillOwnerE.isBattleUnitHANNAHTypeCSkillAttackTriggered = true;
                        }
                    }
                }
            }
        }
    }
}
