/*
 * Each system in this file runs once per tick over the unit entities in _units and does nothing
 * while the battle context is flagged ready to deactivate. A unit is passed to the inherited
 * Process step only when it carries game-data unit info and the subclass's IsHandled accepts that
 * unit's logic group. The single-group subclasses differ only in that predicate, apart from a few
 * overrides: HELENA replaces how the normal attack is built, and KATE and CARAWAY change its
 * attack mode. UnitCombatStateAttackSystem accepts every group that is absent from its
 * OwnSystemGroups set, so each group has exactly one handler only while that set and the
 * single-group systems cover the same groups.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// Attack state of the units of some logic groups: the shared attack-state step of UnitCombatStateAttackSystemBase,
    /// whose normal attack is a melee hit for melee units and a following projectile for range units.
    /// </summary>
    public abstract class LogicGroupCombatStateAttackSystemBase : UnitCombatStateAttackSystemBase
    {
        /// <summary>
        /// The base constructor receives the context; _battleContext and _units are not declared in
        /// this class, so they come from the base and are the state Execute and ProcessNormalAttack
        /// read.
        /// </summary>
        protected LogicGroupCombatStateAttackSystemBase(BattleContext battleContext) : base(battleContext)
        {
        }

        /// <summary>Whether this system handles units of the logic group.</summary>
        protected abstract bool IsHandled(UnitLogicGroup logicGroup);

        /// <summary>
        /// Filters units per subclass and then delegates to the base's Process, so every subclass
        /// shares this loop and the deactivation check.
        /// </summary>
        public override void Execute()
        {
            // Once the context is flagged ready to deactivate, the whole pass is skipped, so no
            // unit reaches Process and no new attack entities are created.
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            // Iterates the array that Entitas GetEntities returns, not the live group, so
            // components changed by Process do not disturb this loop.
            foreach (var unitE in _units.GetEntities())
            {
                // hasBattleGDUnit is tested first, and the short-circuit keeps battleGDUnit from
                // being read on units without it; such units are skipped by every subclass.
                if (unitE.hasBattleGDUnit && IsHandled(unitE.battleGDUnit.GDUnit.LogicGroup))
                {
                    // Process belongs to the base class; this loop only decides which units reach
                    // it.
                    Process(unitE);
                }
            }
        }

        /// <summary>The attack mode of the normal attack.</summary>
        protected virtual AttackMode NormalAttackMode { get { return AttackMode.Normal; } }

        /// <summary>
        /// Builds one attack group, then a single attack entity that references the group's id,
        /// sets the unit's animation command, marks the attack, and finally runs the hit-search
        /// step.
        /// </summary>
        protected override void ProcessNormalAttack(BattleEntity unitE, BattleEntity targetE)
        {
            // The group must exist before the attack, because the attack is created with the
            // group's id; this group carries the AttackerNotInCombat suspend flag.
            var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(unitE.id.Value, AttackSuspendFlag.AttackerNotInCombat);
            // A unit without the pre-attack-delay property attacks with a delay of 0; the stored
            // value is cast to float to match the create calls.
            float preAtkDelay = unitE.hasBattleUnitPropertyPreAtkDelay ? (float)unitE.battleUnitPropertyPreAtkDelay.Value : 0f;
            // Range units (isBattleRangeUnit) get a follow-fire attack whose final flag is false,
            // and every other unit gets a melee attack whose final flag is true. Both calls pass
            // NormalAttackMode, so a subclass that overrides only that property still uses this
            // path.
            var attackE = unitE.isBattleRangeUnit
                ? _battleContext.LogicService.CreateFollowFireAttackEntity(unitE, targetE, attackGroupE.id.Value, preAtkDelay, NormalAttackMode, 1, false)
                : _battleContext.LogicService.CreateMeleeAttackEntity(unitE, targetE, attackGroupE.id.Value, preAtkDelay, NormalAttackMode, 1, true);

            // Replace adds or overwrites the component, so each new attack sets BeginAttack again,
            // even if the previous command is still present.
            unitE.ReplaceBattleEventUnitAnimCommand(UnitAnimCommand.BeginAttack);

            // Both flags are set after creation on the entity returned by the create call; this
            // path never checks that entity for null.
            attackE.isBattleAttackCancellable = true;
            attackE.isBattleMainAttack = true;

            // Runs after the attack entity exists, for both range and melee units.
            ProcessHitSearchAI(unitE);
        }
    }

    /// <summary>
    /// Attack state of every unit whose logic group has no attack system of its own.
    /// </summary>
    public class UnitCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        /// <summary>The logic groups that the systems registered before this one handle.</summary>
        static readonly HashSet<UnitLogicGroup> OwnSystemGroups = new HashSet<UnitLogicGroup>
        {
            UnitLogicGroup.HELENA,
            UnitLogicGroup.ORGEL,
            UnitLogicGroup.SALVADOR,
            UnitLogicGroup.D9,
            UnitLogicGroup.ERIKA,
            UnitLogicGroup.SMIRE,
            UnitLogicGroup.CLING,
            UnitLogicGroup.NKAHO,
            UnitLogicGroup.NKAHO_PLANTS_GRAB,
            UnitLogicGroup.NKAHO_PLANTS_FIRE,
            UnitLogicGroup.NKAHO_PLANTS_SPORE,
            UnitLogicGroup.CARTER,
            UnitLogicGroup.KING_LANG,
            UnitLogicGroup.MORIHWA,
            UnitLogicGroup.SHI_YAN,
            UnitLogicGroup.OJ,
            UnitLogicGroup.INGELS,
            UnitLogicGroup.DOPE,
            UnitLogicGroup.DOPE_SUBUNIT,
            UnitLogicGroup.HILL,
            UnitLogicGroup.URYU,
            UnitLogicGroup.MARINO,
            UnitLogicGroup.KATE,
            UnitLogicGroup.CARAWAY,
            UnitLogicGroup.HANNAH,
            UnitLogicGroup.TUBA_MOB,
            UnitLogicGroup.DELIVERY_MOB,
            UnitLogicGroup.YUSNAG,
        };

        /// <summary>
        /// Takes no list of its own; which groups it skips is decided only by the static
        /// OwnSystemGroups set.
        /// </summary>
        public UnitCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        /// <summary>
        /// Inverts a set lookup. For example, KATE is in the set, so this returns false and only
        /// the KATE system processes those units. A group missing from the set returns true here,
        /// so a new single-group system also needs its group added to the set, or its units are
        /// processed twice.
        /// </summary>
        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // The HashSet lookup keeps this check constant-time for each unit in each pass.
            return !OwnSystemGroups.Contains(logicGroup);
        }
    }

    /// <summary>Attack state of the HELENA units.</summary>
    public class HELENACombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        /// <summary>
        /// Overrides ProcessNormalAttack but, like the other single-group systems, inherits Execute
        /// and its filtering.
        /// </summary>
        public HELENACombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Only HELENA units reach the override below.
            return logicGroup == UnitLogicGroup.HELENA;
        }

        /// <summary>HELENA's normal attack is a chain of hits; the first one starts it (NormalAttackResultSystem goes on).</summary>
        protected override void ProcessNormalAttack(BattleEntity unitE, BattleEntity targetE)
        {
            // This group carries HELENA_NORMAL_ATTACK as its suspend flag instead of the base's
            // AttackerNotInCombat.
            var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(unitE.id.Value, AttackSuspendFlag.HELENA_NORMAL_ATTACK);
            // Same rule as the base: a missing pre-attack-delay property means no delay.
            float preAtkDelay = unitE.hasBattleUnitPropertyPreAtkDelay ? (float)unitE.battleUnitPropertyPreAtkDelay.Value : 0f;
            // Every HELENA unit uses the same HELENA-specific create call, with no range or melee
            // branch. The mode is fixed to NORMAL_ATTACK, so NormalAttackMode is not consulted
            // here.
            var attackE = _battleContext.LogicService.CreateAttackEntity_HELENA(unitE, targetE, attackGroupE.id.Value, preAtkDelay, AttackMode.NORMAL_ATTACK, 5, 0);
            // The animation command is set before the null check, so BeginAttack is issued even
            // when no attack entity was returned.
            unitE.ReplaceBattleEventUnitAnimCommand(UnitAnimCommand.BeginAttack);
            // The create call may return null, and the main-attack flag is set only when it does
            // not. Unlike the base, this path never sets isBattleAttackCancellable.
            if (attackE != null) attackE.isBattleMainAttack = true;
            // Runs whether or not an attack entity was created.
            ProcessHitSearchAI(unitE);
        }
    }

    /// <summary>Attack state of the ORGEL units.</summary>
    public class ORGELCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public ORGELCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // A plain equality test; ORGEL units use the inherited normal attack unchanged.
            return logicGroup == UnitLogicGroup.ORGEL;
        }
    }

    /// <summary>Attack state of the SALVADOR units.</summary>
    public class SALVADORCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public SALVADORCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.SALVADOR;
        }
    }

    /// <summary>Attack state of the D9 units.</summary>
    public class D9CombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public D9CombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // D9 units take the base path: a melee or follow-fire attack, depending on
            // isBattleRangeUnit.
            return logicGroup == UnitLogicGroup.D9;
        }
    }

    /// <summary>Attack state of the ERIKA units.</summary>
    public class ERIKACombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public ERIKACombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.ERIKA;
        }
    }

    /// <summary>Attack state of the SMIRE units.</summary>
    public class SMIRECombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public SMIRECombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.SMIRE;
        }
    }

    /// <summary>Attack state of the CLING units.</summary>
    public class CLINGCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public CLINGCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.CLING;
        }
    }

    /// <summary>Attack state of the NKAHO units.</summary>
    public class NKAHOCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public NKAHOCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Matches NKAHO only; the three NKAHO_PLANTS_* groups are separate enum values, and
            // each has its own system below.
            return logicGroup == UnitLogicGroup.NKAHO;
        }
    }

    /// <summary>Attack state of the NKAHO_PLANTS_GRAB units.</summary>
    public class NKAHOPlantGrabStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public NKAHOPlantGrabStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // The grab plant group gets its own system, so the NKAHO test above never catches it.
            return logicGroup == UnitLogicGroup.NKAHO_PLANTS_GRAB;
        }
    }

    /// <summary>Attack state of the NKAHO_PLANTS_FIRE units.</summary>
    public class NKAHOPlantFireStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public NKAHOPlantFireStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.NKAHO_PLANTS_FIRE;
        }
    }

    /// <summary>Attack state of the NKAHO_PLANTS_SPORE units.</summary>
    public class NKAHOPlantSporeStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public NKAHOPlantSporeStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Like the other plant groups, this uses the base normal attack with the default
            // Normal mode.
            return logicGroup == UnitLogicGroup.NKAHO_PLANTS_SPORE;
        }
    }

    /// <summary>Attack state of the CARTER units.</summary>
    public class CARTERCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public CARTERCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.CARTER;
        }
    }

    /// <summary>Attack state of the KING_LANG units.</summary>
    public class KING_LANGCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public KING_LANGCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.KING_LANG;
        }
    }

    /// <summary>Attack state of the MORIHWA units.</summary>
    public class MORIHWACombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public MORIHWACombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.MORIHWA;
        }
    }

    /// <summary>Attack state of the SHI_YAN units.</summary>
    public class SHI_YANCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public SHI_YANCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.SHI_YAN;
        }
    }

    /// <summary>Attack state of the OJ units.</summary>
    public class OJCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public OJCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.OJ;
        }
    }

    /// <summary>Attack state of the INGELS units.</summary>
    public class INGELSCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public INGELSCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.INGELS;
        }
    }

    /// <summary>Attack state of the DOPE units.</summary>
    public class DOPECombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public DOPECombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Matches DOPE only; DOPE_SUBUNIT units are handled by
            // SubUnitDOPECombatStateAttackSystem.
            return logicGroup == UnitLogicGroup.DOPE;
        }
    }

    /// <summary>Attack state of the DOPE_SUBUNIT units.</summary>
    public class SubUnitDOPECombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public SubUnitDOPECombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Sub-units of this group run the same shared attack step as any other handled unit.
            return logicGroup == UnitLogicGroup.DOPE_SUBUNIT;
        }
    }

    /// <summary>Attack state of the HILL units.</summary>
    public class HILLCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public HILLCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.HILL;
        }
    }

    /// <summary>Attack state of the URYU units.</summary>
    public class URYUCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public URYUCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.URYU;
        }
    }

    /// <summary>Attack state of the MARINO units.</summary>
    public class MARINOCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public MARINOCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.MARINO;
        }
    }

    /// <summary>Attack state of the KATE units.</summary>
    public class KATECombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public KATECombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Apart from this test, the only difference from the base is the All mode passed into
            // both create calls.
            return logicGroup == UnitLogicGroup.KATE;
        }

        /// <summary>KATE's normal attack is the one its LogicService step recognizes (mode All).</summary>
        protected override AttackMode NormalAttackMode { get { return AttackMode.All; } }
    }

    /// <summary>Attack state of the CARAWAY units.</summary>
    public class CARAWAYCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public CARAWAYCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // The same pattern as KATE: the base normal attack, but with AttackMode.All.
            return logicGroup == UnitLogicGroup.CARAWAY;
        }

        /// <summary>CARAWAY's normal attack is the one its LogicService step recognizes (mode All).</summary>
        protected override AttackMode NormalAttackMode { get { return AttackMode.All; } }
    }

    /// <summary>Attack state of the HANNAH units.</summary>
    public class HANNAHCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public HANNAHCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            return logicGroup == UnitLogicGroup.HANNAH;
        }
    }

    /// <summary>Attack state of the TUBA_MOB units.</summary>
    public class TUBA_MOBCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public TUBA_MOBCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // TUBA_MOB is listed in OwnSystemGroups, so the catch-all system skips these units.
            return logicGroup == UnitLogicGroup.TUBA_MOB;
        }
    }

    /// <summary>Attack state of the DELIVERY_MOB units.</summary>
    public class DELIVERY_MOBCombatStateAttackSystem : LogicGroupCombatStateAttackSystemBase
    {
        public DELIVERY_MOBCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        protected override bool IsHandled(UnitLogicGroup logicGroup)
        {
            // Like every single-group system here, this leaves the filtering loop and the normal
            // attack to the shared base class.
            return logicGroup == UnitLogicGroup.DELIVERY_MOB;
        }
    }
}
