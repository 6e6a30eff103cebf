/*
 * Resolves the shadow skill as a rapid burst of hits on one target once its trigger entity has
 * been marked destroyed. For each such entity it looks up the caster and target and reads the
 * attack value, bonus percent and stun from the skill table. It then creates one attack group for
 * the caster and a splash attack per entry of the delay table. Each attack also gets the skill
 * bonus, the skin's hit effect and a stun.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{


    public class ActiveSkillSystem_SHADOW_M_2_NO_1 : ActiveSkillSystemBase
    {
        public ActiveSkillSystem_SHADOW_M_2_NO_1(BattleContext battleContext) : base(battleContext, "SHADOW_M_2_NO_1_SKILL") { }


        private const float PRE_SKILL_DELAY_FRAME = 26f;

        /// <summary>
        /// One attack is created per entry, so the 14 entries give 14 hits, each scheduled at its
        /// own delay.
        /// </summary>
        private readonly float[] ATK_DELAYS = new float[] { 0f, 0.1f, 0.2f, 0.33333334f, 0.43333334f, 0.53333336f, 0.6666667f, 0.76666665f, 0.8666667f, 1f, 1.1f, 1.2f, 1.3333334f, 1.4333333f };

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var e in entities)
            {
                // Only entities already flagged destroyed are resolved, so the skill fires once
                // its trigger finishes.
                if (e.isBattleDestroyed)
                {
                    var owner = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);
                    var target = _battleContext.GetEntityWithId(e.battleTargetInfo.Eid);

                    // Drops the trigger without attacking when the caster is gone or the target is
                    // no longer in combat.
                    if (owner == null || !_battleContext.LogicService.IsBtlUnitInCombat(target))
                        continue;


                    string skillId = e.battleActiveSkillTriggered.SkillID;

                    var gdAttack = _gdSkillDic[skillId].valueA_s;
                    // The table stores a percent, so 150 becomes a 1.5 bonus.
                    var atkBonus = (float)_gdSkillDic[skillId].valueB_s / 100f;
                    var skillStun = _gdSkillDic[skillId].valueC_s;

                    int nOfFrames = ATK_DELAYS.Length;

                    var skinViewData = Views.ActiveSkill.SkinViewEffectSO.GetStatic(owner.battleGDUnit.GDUnit.PrefabGroup);
                    var hitEffectIds = new List<string>
                        { skinViewData.GetEffectIDForSkin(owner.battleGDUnit.GDUnit.ViewID, "SE_shadow_SkillAtkEff1_hit") };
                    // Every hit shares this one group owned by the caster, with the minimum power
                    // check skipped.
                    var battleAtkGroup = _battleContext.LogicService.CreateAttackGroupEntity(owner.id.Value, AttackSuspendFlag.SkipMinPowerCheck);

                    for (int i = 0; i < nOfFrames; i++)
                    {
                        // Each hit uses the same attack value, with its delay taken from the table
                        // (i = 3 gives 0.33333334), and the hit count passed as the target count.
                        var attackEntity = _battleContext.LogicService
                            .CreateSplashAttackEntityByTarget(owner, target, battleAtkGroup.id.Value, gdAttack, ATK_DELAYS[i], 
                                GameEnums.AttackMode.ATTACK, isPenetrated: false, _nOfTargets: nOfFrames);

                        attackEntity.AddBattleActiveSkillBonus(atkBonus);
                        attackEntity.ReplaceBattleAttackUnitHitEffect(hitEffectIds, hitEffectIds, UnitHitEffectType.Single);
                        // Every hit carries the same stun of 100 with the table's stun value.
                        attackEntity.AddBattleAttackStun(100, skillStun);
                    }
                }
            }
        }
    }
}
