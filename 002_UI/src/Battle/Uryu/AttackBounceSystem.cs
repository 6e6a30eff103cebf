/*
 * Chains an Uryu follow-fire attack into a new one when it hits. Each hit spends one bounce and
 * fires a fresh follow-fire attack at another enemy within a horizontal radius of the hit point.
 * The radius and bounce count come from the unit's action values for normal attacks and from its
 * first active skill for skill attacks. Normal bounces never revisit a unit and stop when no fresh
 * target is in range. Skill bounces fall back to units already hit, so they run until the bounce
 * count is spent. Each attack passes its set of bounced unit ids on to the next.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using Views.Battle.Missiles;

namespace Battle.Uryu
{
    public class AttackBounceSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        /// <summary>
        /// Every battle unit; this group is scanned for bounce candidates.
        /// </summary>
        private IGroup<BattleEntity> _units;
        private string _battleName;

        public AttackBounceSystem(BattleContext battleContext) : base(battleContext)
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
            // Only attacks that carry bounce data and have just hit their target pass.
            return entity.hasBattleUnitURYUBounceAttack && entity.hasBattleFollowFireAttack &&
                   entity.battleFollowFireAttack.TargetHit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var attackE in entities)
            {
                BattleEntity hitTarget = _battleContext.GetEntityWithId(attackE.battleTargetInfo.Eid);

                // A target that has left combat ends the chain.
                if (!_battleContext.LogicService.IsBtlUnitInCombat(hitTarget))
                {
                    continue;
                }

                if (attackE.isBattleAttackDodged)
                {
                    continue;
                }

                // Zero means this attack was the last one in the chain.
                int bounceLeft = attackE.battleUnitURYUBounceAttack.BounceLeft;

                if (bounceLeft == 0)
                {
                    continue;
                }

                // The current target is recorded before the search, so a normal bounce cannot pick
                // the unit it just hit.
                HashSet<int> bouncedUnitEids = attackE.battleUnitURYUBounceAttack.BouncedUnitEids;
                if (!bouncedUnitEids.Contains(attackE.battleTargetInfo.Eid))
                {
                    bouncedUnitEids.Add(attackE.battleTargetInfo.Eid);
                }

                UnitActionValue unitActionValue = Contexts.GameData.GetUnitActionValue(attackE.battleAttackerInfo.GDUnit);
                // The first active skill id is read even for normal attacks, so the attacker must
                // have at least one.
                UnitActiveSkill unitActiveSkill = Contexts.GameData.Get<UnitActiveSkill>(attackE.battleAttackerInfo.currentActiveSkillIDs[0]);
                var isNormalAttack = attackE.battleAttackMode.Value == AttackMode.Normal; 
                float radius = isNormalAttack ? unitActionValue.valueA_s : unitActiveSkill.valueA_s; 
                // Both modes read valueA_s as the radius and valueB_s as the total bounce count,
                // and the count is truncated to an int.
                int totalBounceCount = isNormalAttack ? (int)unitActionValue.valueB_s : (int)unitActiveSkill.valueB_s;

                if (isNormalAttack)
                {
                    ProcessNormalBounce(attackE, radius, totalBounceCount, bouncedUnitEids, bounceLeft);
                }
                else
                {
                    ProcessSkillBounce(attackE, hitTarget, radius, bouncedUnitEids, bounceLeft, unitActiveSkill);
                }
            }
        }

        void ProcessNormalBounce(BattleEntity attackE, float radius, int totalBounceCount,
            HashSet<int> bouncedUnitEids, int bounceLeft)
        {
            TeamType targetTeam = _battleContext.LogicService.GetOppositeTeam(attackE.battleAttackerInfo.Team);

            float attackXPos = attackE.position.Value.X;
            // A candidate qualifies if any part of its body radius touches the window. With the
            // attack at x=10 and radius 3 the window is [7, 13], and a unit at x=14 with body
            // radius 1.5 qualifies because 14 - 1.5 = 12.5 <= 13.
            float bounceMinX = attackXPos - radius;
            float bounceMaxX = attackXPos + radius;

            // This query is deferred, so Any and ToArray below each run it again.
            IEnumerable<BattleEntity> nextTargets = _units
                .AsEnumerable()
                .Where(candUnitE =>
                    candUnitE.battleTeam.Value == targetTeam &&
                    _battleContext.LogicService.IsBtlUnitInCombat(candUnitE) &&
                    !bouncedUnitEids.Contains(candUnitE.id.Value) &&
                    candUnitE.position.Value.X + candUnitE.battleUnitPropertyRadius.Value >= bounceMinX &&
                    candUnitE.position.Value.X - candUnitE.battleUnitPropertyRadius.Value <= bounceMaxX);

            if (!nextTargets.Any())
            {
                return;
            }

            // The next attack's start point is read from this missile's view, so without a live,
            // active view the chain ends.
            GameObject missileGo = _battleContext.ObjLookup.GetGameObject(attackE.id.Value);
            if (missileGo == null || !missileGo.activeSelf)
            {
                return;
            }

            FollowMissileView missileComp = missileGo.GetComponent<FollowMissileView>();

            // The next target is picked at random from the battle's named random stream.
            BattleEntity hitTargetE = Contexts.Meta.RandomService.Element(_battleName, nextTargets.ToArray());

            BattleEntity attackGroupEntity =
                _battleContext.LogicService.CreateAttackGroupEntity(attackE.battleAttackerInfo.Eid);
            BattleEntity followFireAttack = _battleContext.LogicService.CreateFollowFireAttackEntity(
                attackE.battleAttackerInfo,
                hitTargetE,
                attackGroupEntity.id.Value,
                0,
                attackE.battleAttackMode.Value,
                1,
                true,
                ""
            );
            followFireAttack.isBattleMainAttack = attackE.isBattleMainAttack;
            int nextBounceLeft = bounceLeft - 1;
            followFireAttack.AddBattleUnitURYUBounceAttack(nextBounceLeft, bouncedUnitEids);

            // Bonus rates are indexed by how many bounces have been used. With 3 total bounces and
            // 3 left on this attack, the next attack has 2 left and takes rates[1].
            if (attackE.hasBattleUnitURYUBounceAttackBonus)
            {
                List<float> rates = attackE.battleUnitURYUBounceAttackBonus.BonusRates;
                followFireAttack.AddBattleUnitURYUBounceAttackBonus(rates);
                followFireAttack.AddBattleActiveSkillBonus(rates[totalBounceCount - nextBounceLeft]);
            }
            
            // The next missile starts where this missile's view currently is, in its local x and
            // y.
            followFireAttack.AddBattleAttackCustomStartPos(new System.Numerics.Vector2(missileComp.transform.localPosition.x, missileComp.transform.localPosition.y));
        }

        void ProcessSkillBounce(BattleEntity attackE,
            BattleEntity targetE, float radius,
            HashSet<int> bouncedUnitEids, int bounceLeft,
            UnitActiveSkill gdSkill)
        {
            // The opposite team is worked out directly here: User attacks Enemy, and any other
            // team attacks User.
            TeamType targetTeam = attackE.battleAttackerInfo.Team == TeamType.User
                ? TeamType.Enemy
                : TeamType.User;

            float attackXPos = attackE.position.Value.X;
            float bounceMinX = attackXPos - radius;
            float bounceMaxX = attackXPos + radius;

            IEnumerable<BattleEntity> candidates = _units
                .AsEnumerable()
                .Where(candUnitE =>
                    candUnitE.battleTeam.Value == targetTeam &&
                    _battleContext.LogicService.IsBtlUnitInCombat(candUnitE) &&
                    candUnitE.position.Value.X + candUnitE.battleUnitPropertyRadius.Value >= bounceMinX &&
                    candUnitE.position.Value.X - candUnitE.battleUnitPropertyRadius.Value <= bounceMaxX);

            // Units not yet hit come first, and units already hit stay in candidates for the
            // fallback below.
            IEnumerable<BattleEntity> nextTargets = candidates
                .Where(candUnitE =>
                    !bouncedUnitEids.Contains(candUnitE.id.Value));

            // If every unit in range was already hit, any other unit in range is used, and failing
            // that the current target is hit again.
            if (!nextTargets.Any())
            {
                IEnumerable<BattleEntity> otherTargets = candidates
                    .Where(candUnitE =>
                        candUnitE != targetE);

                if (otherTargets.Any())
                {
                    nextTargets = otherTargets;
                }
                else
                {
                    nextTargets = new[] { targetE };
                }
            }

            if (nextTargets.Any())
            {
                BattleEntity hitTargetE = Contexts.Meta.RandomService.Element(_battleName, nextTargets.ToArray());

                BattleEntity attackGroupEntity =
                    _battleContext.LogicService.CreateAttackGroupEntity(attackE.battleAttackerInfo.Eid);
                BattleEntity followFireAttack = _battleContext.LogicService.CreateFollowFireAttackEntity(
                    attackE.battleAttackerInfo,
                    hitTargetE,
                    attackGroupEntity.id.Value,
                    0,
                    attackE.battleAttackMode.Value,
                    1,
                    true,
                    ""
                );
                followFireAttack.isBattleMainAttack = attackE.isBattleMainAttack;
                int nextBounceLeft = bounceLeft - 1;
                followFireAttack.AddBattleUnitURYUBounceAttack(nextBounceLeft, bouncedUnitEids);

                // valueC_s is a percentage, so 150 gives an active-skill bonus of 1.5. valueD_s is
                // passed through unchanged as the poison bonus damage.
                float skillBonus = gdSkill.valueC_s / 100f;
                ObscuredFloat poisonBonus = gdSkill.valueD_s;

                // The projectile prefab is picked at random from the skill missile list for the
                // attacker's view id.
                IList<string> missilePrefabArray = Contexts.Meta.ViewConstantService.Uryu_GetSkillMissilePrefabPath(attackE.battleAttackerInfo.GDUnit.ViewID);
                
                // Skill bounces add the skill's attack action A, override the projectile and
                // bonuses, and start from the attack entity's position rather than from the
                // missile view.
                _battleContext.LogicService.AddAttackAction(followFireAttack, gdSkill.attackActionA_s);
                followFireAttack.AddBattleAttackCustomFollowFireProjectile(Contexts.Meta.RandomService.Element(_battleName, missilePrefabArray));
                followFireAttack.ReplaceBattleActiveSkillBonus(skillBonus);
                followFireAttack.ReplaceBattleAttackDotPoisonBonusDamage(poisonBonus);
                followFireAttack.AddBattleAttackCustomStartPos(attackE.position.Value);
            }
        }
    }
}
