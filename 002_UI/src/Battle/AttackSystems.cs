/*
 * Registers the attack pipeline as one Entitas feature whose systems run in the order they are
 * added. Activation systems come first, then projectile movement and target tracking, then result
 * systems for each kind of attack. Cancellation, heal and buff generation and cleanup follow, with
 * bounce and attack-group destruction last. Some systems are reached through the using directives
 * and others by their namespace prefix.
 */
using Battle.Helena;
using Battle.Hill;
using Battle.Leonidas;
using Battle.Uryu;

namespace Battle
{
    public class AttackSystems : Feature
    {
        public AttackSystems(BattleContext battleContext)
        {
            Add(new FollowFireActivationSystem(battleContext));
            // Anchor activation only handles PREPARE anchors and sets FIRE. The anchor result
            // system added later acts only on LINKED.
            Add(new BEATRICEAnchorActivationSystem(battleContext));
            Add(new TimerMissileActivationSystem(battleContext));
            Add(new FixedDestinationMissileActivationSystem(battleContext));
            Add(new FollowMissileMoveSystem(battleContext));
            Add(new BEATRICEAnchorMoveSystem(battleContext));
            Add(new TargetPositionTrackingSystem(battleContext));
            Add(new NewMeleeAttackResultSystem(battleContext));
            Add(new MeleeAttackResultSystem(battleContext));
            Add(new NewFollowFireAttackResultSystem(battleContext));
            Add(new FollowFireAttackResultSystem(battleContext));
            Add(new BEATRICEAnchorAttackResultSystem(battleContext));
            Add(new TimerMissileAttackResultSystem(battleContext));
            Add(new NewTimerMissileAttackResultSystem(battleContext));
            Add(new SplashAttackResultSystem(battleContext));
            Add(new PenetrationAttackStartSystem(battleContext));
            Add(new PenetrationAttackResultSystem(battleContext));
            Add(new PenetrationAttackDestroySystem(battleContext));
            Add(new CurveFireHealResultSystem(battleContext));
            Add(new NewCurveFireHealResultSystem(battleContext));
            // Areal results act only at a pre-attack delay of zero or below, while the cancel
            // system added next acts only above zero, so the two never handle the same delay
            // value.
            Add(new ArealEffectResultSystem(battleContext));
            Add(new FixedDestinationMissileResultSystem(battleContext));
            Add(new AttackCancelSystem(battleContext));
            Add(new Young.SkillAttackHealGenSystem(battleContext));
            Add(new NormalAttackResultSystem(battleContext));
            Add(new SkillAttackResultSystem(battleContext));
            Add(new SkillAttackResultWithAttackActionSystem(battleContext));
            Add(new SkillHealActivationSystem(battleContext));
            Add(new Carmelita.HealMissileActivationSystem(battleContext));
            Add(new GangEffectDestroySystem(battleContext));
            Add(new SkillHealDebuffActivationSystem(battleContext));
            Add(new StatueFinishSystem(battleContext));
            Add(new Morihwa.AttackWardGenSystem(battleContext));
            Add(new Morihwa.WardAuraOpenSystem(battleContext));
            Add(new Yusna.EnhancedBuffFinishSystem(battleContext));
            Add(new StunAttackResultSystem(battleContext));
            Add(new StunSplashAttackResultSystem(battleContext));
            Add(new AttackBounceSystem(battleContext));
            // Attack-group destruction is added last, after every result system has run for the
            // frame.
            Add(new AttackGroupDestroySystem(battleContext));
        }
    }
}
