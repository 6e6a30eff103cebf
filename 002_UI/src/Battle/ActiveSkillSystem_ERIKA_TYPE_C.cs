/*
 * Resolves the ERIKA type C skill once its skill entity is flagged destroyed. For each such entity
 * whose owner passes IsOwnerValid, it reads tuning values from the skill's game data and makes the
 * owner untargetable by opponents for a while. It then spawns one area hit and three area recovery
 * effects, all centred on one point and tied to one attack group. The hit and the recoveries share
 * one range and the CLEAN_EFF_TIME timing from the ERIKA base system. The view effect is shown
 * last through the base's ShowEffect, and base.Execute runs first on the same batch.
 */
using System.Collections.Generic;
using Entitas;

using GameEnums;
using GameData.JsonObject;
using static UnityEngine.RectTransform;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using static FENVOLIA.Helper.Extensions;
using Views.Effect;

namespace Battle
{
    public class ActiveSkillSystem_ERIKA_TYPE_C : ActiveSkillSystem_ERIKA
    {
        public ActiveSkillSystem_ERIKA_TYPE_C(BattleContext battleContext)
            : base(battleContext, "ERIKA_TYPE_C_SKILL")
		{
		}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var skillE in entities)
            {
                // Only skill entities already flagged destroyed are resolved here; the rest of the
                // batch is passed over.
                if(skillE.isBattleDestroyed)
                {
                    var skillOwnerE = _battleContext.GetEntityWithId(skillE.battleActiveSkillTriggered.OwnerEID);
                    if (IsOwnerValid(skillOwnerE) == true)
                    {
                        var skillID = skillE.battleActiveSkillTriggered.SkillID;
                        var skillData = _gdSkillDic[skillID];

                        var unitData = skillOwnerE.battleGDUnit.GDUnit;
                        // valueA_s is a percentage, so 150 becomes a 1.5 power multiplier.
                        // valueB_s goes to the dispel component, C to E set the recovery amounts,
                        // and F sets the radius.
                        var mainPowerPert = (float)skillData.valueA_s / 100f;
                        var debuffTime = skillData.valueB_s;
                        var healValue = skillData.valueC_s;
                        var healBonus = skillData.valueD_s;
                        var healBonus2 = skillData.valueE_s;
                        var range = skillData.valueF_s;

                        // The untargetable window lasts CLEAN_EFF_TIME minus DUST_EFF_TIME, two
                        // timings from the base system.
                        _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(skillOwnerE, CLEAN_EFF_TIME - DUST_EFF_TIME);

                        var effGroupData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData(unitData, 0);
                        // X follows the owner. Y is the owner's own height only when the effect
                        // group is based on NPC placement; otherwise the spawner's Y for this
                        // battle is used.
                        var effectPos = new System.Numerics.Vector2(skillOwnerE.position.Value.X,effGroupData.yPosBaseType == EffectPosBaseType.NPC ? skillOwnerE.position.Value.Y : Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));


                        // The splash attack and all three recovery areas below are given this one
                        // group id, created with the Dust suspend flag.
                        var groupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.Dust);
                        var attackGroupId = groupE.id.Value;

                        var effID = Views.ActiveSkill.SkinViewEffectSO.GetStatic(unitData.PrefabGroup).GetEffectIDForSkin(unitData.ViewID, "SE_Erika_SkillAtkEff3_2");

                        var mainE = _battleContext.LogicService.CreateSplashAttackEntityByPos(skillOwnerE, attackGroupId, effectPos, (float)range, CLEAN_EFF_TIME, AttackMode.Hard, 1, 0f, true);
                        mainE.AddBattleActiveSkillBonus(mainPowerPert);
                        mainE.ReplaceBattleAttackUnitHitEffect(new List<string> { effID }, new List<string> { "damage_critical" }, UnitHitEffectType.FrontFacingDir);

                        mainE.AddBattleAttackDispel(debuffTime);

                        // The three recovery areas share position, radius and timing and differ
                        // only in side and amount: healBonus goes to the ENEMY target side, and
                        // healValue and healBonus2 go to two separate ALLY effects.
                        var recoverE = _battleContext.LogicService.CreateArealEffectByPos(skillOwnerE, attackGroupId, effectPos, GameEnums.EffectTarget.ENEMY, (float)range, CLEAN_EFF_TIME, AttackMode.Hard, true);
                        recoverE.AddBattleAttackRecovery(healBonus);

                        var recoverE1 = _battleContext.LogicService.CreateArealEffectByPos(skillOwnerE, attackGroupId, effectPos, GameEnums.EffectTarget.ALLY, (float)range, CLEAN_EFF_TIME, AttackMode.Hard, true);
                        recoverE1.AddBattleAttackRecovery(healValue);

                        var recoverE2 = _battleContext.LogicService.CreateArealEffectByPos(skillOwnerE, attackGroupId, effectPos, GameEnums.EffectTarget.ALLY, (float)range, CLEAN_EFF_TIME, AttackMode.Hard, true);
                        recoverE2.AddBattleAttackRecovery(healBonus2);

                        ShowEffect(effGroupData, effectPos, skillOwnerE);
                    }
                }
            }
        }
    }
}
