/*
 * Heals allies when a SupportingFacility unit's skill follow-fire attack hits. The attacker's
 * first active skill decides how far the heal spreads. With strValueA_s set to ONE, a single ally
 * is chosen by the skill's AI search settings; otherwise every targetable ally on the attacker's
 * team gets a curve heal projectile. All projectiles from one hit share one attack group, start at
 * the missile's current local position and carry the skill's bonus and attack action B.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using Views.ActiveSkill;
using Views.Battle.Missiles;

namespace Battle.Young
{
    public class SkillAttackHealGenSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        private IGroup<BattleEntity> _units;
        private string _battleName;

        public SkillAttackHealGenSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
            _battleName = battleContext.battleName.Value;
        }

        protected override ICollector<BattleEntity>
            GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFollowFireAttack);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Only hits in a non-normal attack mode by an attacker in the SupportingFacility logic
            // group qualify.
            return entity.hasBattleFollowFireAttack && entity.battleFollowFireAttack.TargetHit &&
                   entity.battleAttackMode.Value != AttackMode.Normal && entity.hasBattleAttackerInfo &&
                   entity.battleAttackerInfo.GDUnit.LogicGroup == UnitLogicGroup.SupportingFacility;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var attackE in entities)
            {
                TeamType myTeam = attackE.battleAttackerInfo.Team;

                IEnumerable<BattleEntity> units = _battleContext.LogicService.GetTargetableUnitsOfTeam(myTeam);

                if (!units.Any())
                {
                    continue;
                }

                var missileGo = _battleContext.ObjLookup.GetGameObject(attackE.id.Value);
                // Without a live, active missile view there is no start position, so the hit
                // produces no heals.
                if (missileGo == null || !missileGo.activeSelf)
                {
                    continue;
                }

                var missileComp = missileGo.GetComponent<FollowMissileView>();

                string viewID = attackE.battleAttackerInfo.GDUnit.ViewID;
                string currentActiveSkillIdA = attackE.battleAttackerInfo.currentActiveSkillIDs[0];
                
                var gdSkill = Contexts.Meta.GD.Get<UnitActiveSkill>(currentActiveSkillIdA);

                string targetMode = gdSkill.strValueA_s;
                if (targetMode == "ONE")
                {
                    BattleEntity singleTarget = _battleContext.LogicService.GetTargetUnitByAISearchType(
                        units,
                        attackE.battleAttackerInfo.Eid,
                        gdSkill.strValueB_s,
                        gdSkill.strValueC_s,
                        gdSkill.id_s
                    );
                    // If the AI search finds nobody, units is left unchanged and every targetable
                    // ally is healed.
                    if (singleTarget != null)
                    {
                        units = new[] { singleTarget };
                    }
                }

                // valueA_s is a percentage, so 40 gives an active-skill bonus of 0.4 on each heal.
                float valueA = gdSkill.valueA_s;
                
                System.Numerics.Vector2 pos = new System.Numerics.Vector2(missileComp.transform.localPosition.x, missileComp.transform.localPosition.y);
                BattleEntity attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(attackE.battleAttackerInfo.Eid);

                foreach (var target in units)
                {
                    string prefabPath = Contexts.Meta.ViewConstantService.Young_GetHealPrefabPath(_battleName, viewID);
                    // Each heal draws its own random value from 0.5 to 1 from the battle's stream.
                    BattleEntity healProjectile = _battleContext.LogicService.CreateCurveHealEntity(
                        attackE.battleAttackerInfo,
                        target,
                        attackGroupEntity.id.Value,
                        0,
                        AttackMode.Skill,
                        Contexts.Meta.RandomService.Float(_battleName, 0.5f, 1f),
                        prefabPath
                    );
                    healProjectile.AddBattleActiveSkillBonus(valueA / 100f);
                    healProjectile.AddBattleAttackCustomStartPos(pos);
                    // Each heal is forced to create its missile, and it gets the skill's attack
                    // action B.
                    healProjectile.isBattleAttackForceCreateMissile = true;
                    _battleContext.LogicService.AddAttackAction(healProjectile, gdSkill.attackActionB_s);
                }
            }
        }
    }
}
