/*
 * Reactive systems that close out timed battle steps when their timers run out. The base class
 * collects entities whose attack-sequence component is added or replaced. It keeps those of one
 * logic group whose remaining duration is zero or below and whose skill flag matches, then stops
 * the unit, gives steering back and clears the sequence state. The subclasses only choose the
 * logic group and, for CARTER's normal attack, the skill flag. CARTER's heal-effect timer is
 * removed at zero, and SHI_YAN's deliver component is consumed to chain one extra normal hit to
 * the nearest other enemy along X.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// The end of a unit's attack sequence (TimerAttackSequenceSystem counts its duration down): when the step's
    /// time is over the unit stops, its sequence is removed and it is free to act again.
    /// </summary>
    public abstract class UnitAttackSequenceSystemBase : ReactiveSystem<BattleEntity>
    {
        protected readonly BattleContext _battleContext;

        protected UnitAttackSequenceSystemBase(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        /// <summary>
        /// Compared against the unit's GD data in Filter; each subclass returns the single group
        /// whose sequences it ends.
        /// </summary>
        protected abstract UnitLogicGroup LogicGroup { get; }

        /// <summary>Whether this system ends the skill sequence (true) or the normal-attack sequence (false).</summary>
        protected virtual bool ForSkill { get { return true; } }

        /// <summary>
        /// The collector picks up an entity both when the sequence is added and each time it is
        /// replaced, so every countdown step re-collects it; Filter lets it through only on the
        /// step where Duration reaches zero or below.
        /// </summary>
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitAttackSequence);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Example: a sequence replaced with Duration 0.1 is rejected; the next replace with
            // -0.02 passes. The hasBattleUnitAttackSequence check also rejects an entity whose
            // sequence another system with the same group already removed, because Filter runs
            // again when Execute runs.
            return entity.hasBattleGDUnit && entity.battleGDUnit.GDUnit.LogicGroup == LogicGroup
                && entity.hasBattleUnitAttackSequence && entity.battleUnitAttackSequence.Duration <= 0
                && entity.battleUnitAttackSequence.IsSkill == ForSkill;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // The unit is stopped while it still carries its sequence and its using flag; the
                // sequence and the flags are cleared only after that.
                _battleContext.LogicService.StopUnit(e);
                e.isBattleDisableSteering = false;
                // Only some sequences add a jump speed, and removing a component the entity lacks
                // would throw, so the removal is guarded.
                if (e.hasBattleUnitJumpSpeed) e.RemoveBattleUnitJumpSpeed();
                // After this the entity no longer matches Filter, so later replaces cannot end the
                // same sequence twice.
                e.RemoveBattleUnitAttackSequence();
                // Only the flag for the kind of attack that just ended is lowered; a flag for the
                // other kind stays as it is.
                if (ForSkill) e.isBattleUnitUsingSkill = false;
                else e.isBattleUnitUsingNormalAttack = false;
                // Asks for the camera to follow the unit again once the sequence is over.
                e.isBattleUnitSyncCameraPosition = true;
            }
        }
    }

    /// <summary>Ends MARINO's skill sequence.</summary>
    public class MARINOSkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public MARINOSkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.MARINO; } }
    }

    /// <summary>Ends CARAWAY's type A skill sequence.</summary>
    public class CARAWAYSkillTypeASequenceSystem : UnitAttackSequenceSystemBase
    {
        public CARAWAYSkillTypeASequenceSystem(BattleContext battleContext) : base(battleContext) { }

        /// <summary>
        /// The three CARAWAY systems share the same group and skill flag, so they accept exactly
        /// the same entities; whichever runs first ends the sequence and the others' Filter then
        /// rejects it.
        /// </summary>
        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.CARAWAY; } }
    }

    /// <summary>Ends CARAWAY's type B skill sequence.</summary>
    public class CARAWAYSkillTypeBSequenceSystem : UnitAttackSequenceSystemBase
    {
        public CARAWAYSkillTypeBSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.CARAWAY; } }
    }

    /// <summary>Ends CARAWAY's type C skill sequence.</summary>
    public class CARAWAYSkillTypeCSequenceSystem : UnitAttackSequenceSystemBase
    {
        public CARAWAYSkillTypeCSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.CARAWAY; } }
    }

    /// <summary>Ends D9's skill sequence.</summary>
    public class D9SkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public D9SkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.D9; } }
    }

    /// <summary>Ends CARTER's normal attack sequence.</summary>
    public class CARTERNormalAttackSequenceSystem : UnitAttackSequenceSystemBase
    {
        public CARTERNormalAttackSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.CARTER; } }

        /// <summary>
        /// The only override here that ends sequences with IsSkill false, that is CARTER's normal
        /// attack rather than a skill.
        /// </summary>
        protected override bool ForSkill { get { return false; } }
    }

    /// <summary>Ends KING_SKULL_2_EVOL's skill attack sequence.</summary>
    public class KING_SKULL_2_EVOL_SkillAttackSequenceSystem : UnitAttackSequenceSystemBase
    {
        public KING_SKULL_2_EVOL_SkillAttackSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.KING_SKULL_2_EVOL; } }
    }

    /// <summary>Ends the dash-type skill attack sequence.</summary>
    public class DashTypeSkillAttackSequenceSystem : UnitAttackSequenceSystemBase
    {
        public DashTypeSkillAttackSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.DASH_MOB; } }
    }

    /// <summary>Ends EC_TAHOM's skill sequence.</summary>
    public class EC_TAHOMSkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public EC_TAHOMSkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.EC_TAHOM; } }
    }

    /// <summary>Ends EC_VICE's skill sequence.</summary>
    public class EC_VICESkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public EC_VICESkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.EC_VICE; } }
    }

    /// <summary>Ends EC_TONDOE's skill sequence.</summary>
    public class EC_TONDOESkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public EC_TONDOESkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.EC_TONDOE; } }
    }

    /// <summary>Ends EC_BAZIK's skill sequence.</summary>
    public class EC_BAZIKSkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public EC_BAZIKSkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.EC_BAZIK; } }
    }

    /// <summary>Ends EC_ORUDOMI's skill sequence.</summary>
    public class EC_ORUDOMISkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public EC_ORUDOMISkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.EC_ORUDOMI; } }
    }

    /// <summary>Ends EC_RHNAHOM's skill sequence.</summary>
    public class EC_RHNAHOMSkillSequenceSystem : UnitAttackSequenceSystemBase
    {
        public EC_RHNAHOMSkillSequenceSystem(BattleContext battleContext) : base(battleContext) { }

        protected override UnitLogicGroup LogicGroup { get { return UnitLogicGroup.EC_RHNAHOM; } }
    }

    /// <summary>
    /// CARTER's skill heal effect ends when its duration (TimerCARTERSkillEffectDurationSystem) has run out.
    /// </summary>
    public class CARTERSkillEffectFinishSystem : ReactiveSystem<BattleEntity>
    {
        public CARTERSkillEffectFinishSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Collects the entity whenever the heal-effect timer is added or replaced, that is on
            // every countdown step.
            return context.CreateCollector(BattleMatcher.BattleUnitCARTERTimerSkillHealEffectDuration);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Example: values 0.3 and then 0.05 are rejected; the first value at or below 0
            // passes.
            return entity.hasBattleUnitCARTERTimerSkillHealEffectDuration && entity.battleUnitCARTERTimerSkillHealEffectDuration.Value <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // Removing the timer ends the effect; with the component gone, the entity is not
                // collected by this system again.
                e.RemoveBattleUnitCARTERTimerSkillHealEffectDuration();
            }
        }
    }

    /// <summary>
    /// SHI_YAN's normal attack passes on: the delivered hit jumps to the next enemy within the check radius of
    /// the last target (one not hit yet in this chain), as a new melee hit with the next index.
    /// </summary>
    public class SHI_YANNormalAttackDeliverSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public SHI_YANNormalAttackDeliverSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // The deliver component acts as a one-shot request: it is read, removed and turned
            // into at most one new hit.
            return context.CreateCollector(BattleMatcher.BattleUnitSHI_YANNormalAttackDeliver);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitSHI_YANNormalAttackDeliver && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var unitE in entities)
            {
                // The component is copied before it is removed, because its fields are needed
                // after removal.
                var deliver = unitE.battleUnitSHI_YANNormalAttackDeliver;
                var lastTargetE = _battleContext.GetEntityWithId(deliver.TargetEid);
                // Removed before any early exit, so a request is consumed even when no hit follows
                // (target gone or attacker out of combat).
                unitE.RemoveBattleUnitSHI_YANNormalAttackDeliver();
                if (lastTargetE == null || !_battleContext.LogicService.IsBtlUnitInCombat(unitE)) continue;

                BattleEntity nextE = null;
                float best = float.MaxValue;
                // Candidates come from the last target's team, so the chain stays on that side.
                foreach (var candE in _battleContext.LogicService.GetTargetableUnitsOfTeam(lastTargetE.battleTeam.Value))
                {
                    // Only the last target itself is excluded; no other earlier targets are
                    // tracked here.
                    if (candE == lastTargetE) continue;
                    // Distance is measured along X only. Example: last target at X 10, CheckRadius
                    // 3, candidates at X 12, 8.5 and 14 give 2, 1.5 and 4; 14 is outside the
                    // radius and 8.5, the nearest, is chosen.
                    float d = System.Math.Abs(candE.position.Value.X - lastTargetE.position.Value.X);
                    if (d <= deliver.CheckRadius && d < best) { best = d; nextE = candE; }
                }
                // No candidate within the radius ends the chain here.
                if (nextE == null) continue;

                // A fresh attack group owned by the attacker, created with the AttackerNotInCombat
                // suspend flag.
                var groupE = _battleContext.LogicService.CreateAttackGroupEntity(unitE.id.Value, AttackSuspendFlag.AttackerNotInCombat);
                var attackE = _battleContext.LogicService.CreateMeleeAttackEntity(unitE, nextE, groupE.id.Value, 0f, AttackMode.Normal, 1, false);
                // The chained hit is marked as not the main attack.
                attackE.isBattleMainAttack = false;
            }
        }
    }
}
