/*
 * Supplies one Entitas matcher per battle component, each selecting BattleEntity instances that
 * carry a single component index given as an integer literal. Every property follows the same
 * path: on first read it builds an all-of matcher from its index, attaches the component name
 * table from BattleComponentsLookup so the matcher prints readable names, and stores it in a
 * static field. Every later read returns that same stored instance. No property depends on
 * another, so they can be read in any order and in any number.
 */
using Entitas;

public sealed partial class BattleMatcher  {

    /// <summary>
    /// Matches any BattleEntity that has component index 143, whatever other components it also
    /// carries. For example, an entity holding both 143 and 144 matches this property and
    /// BattleDropFireAttack alike.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDisableSteering { 
        get {
            // The null test is the only thing that decides whether to build. The first read takes
            // this branch; every later read skips straight to the return, because the field then
            // holds the built matcher.
            if (_matcherBattleDisableSteering == null) {
                // AllOf returns an interface type that has no settable componentNames. The cast to
                // the concrete Matcher<BattleEntity> is what lets the next line assign the name
                // table.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(143);
                // When the matcher is printed, names are looked up by component index, so 143 must
                // be a valid position in this table. Without this assignment the matcher's text
                // shows raw numbers instead of names.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // The field is assigned only after the names are set, so the cached instance is
                // already fully configured when it is stored.
                _matcherBattleDisableSteering = matcher;
            }
            
            // Returning the cached instance keeps reference identity stable across reads. That
            // matters wherever a matcher serves as a key, for example when an Entitas context
            // looks up an existing group for it.
            return _matcherBattleDisableSteering;
        }
    }

    /// <summary>
    /// Selects entities carrying component index 144. Like every matcher here it lists a single
    /// index, so matching reduces to one has-component test per entity.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDropFireAttack { 
        get {
            if (_matcherBattleDropFireAttack == null) {
                // A single-index AllOf behaves like a plain has-component check; no none-of or
                // any-of conditions are added anywhere in this class.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(144);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDropFireAttack = matcher;
            }
            
            return _matcherBattleDropFireAttack;
        }
    }

    /// <summary>
    /// Index 584 differs from the 144 used by BattleDropFireAttack. An entity holding only 144
    /// matches that property but not this one, and an entity holding only 584 matches this one but
    /// not that.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDropFireAttackListener { 
        get {
            if (_matcherBattleDropFireAttackListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(584);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDropFireAttackListener = matcher;
            }
            
            return _matcherBattleDropFireAttackListener;
        }
    }

    /// <summary>
    /// Index 145. The first read allocates and caches, so two reads of BattleDropItem return the
    /// identical object and compare equal by reference.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDropItem { 
        get {
            if (_matcherBattleDropItem == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(145);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDropItem = matcher;
            }
            
            return _matcherBattleDropItem;
        }
    }

    /// <summary>
    /// Index 146. The matcher is built on demand, so it is only ever allocated if something reads
    /// this property.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDummyAttack { 
        get {
            if (_matcherBattleDummyAttack == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(146);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDummyAttack = matcher;
            }
            
            return _matcherBattleDummyAttack;
        }
    }

    /// <summary>
    /// Index 147. Because AllOf lists one index, adding unrelated components to an entity never
    /// stops it matching here; only removing component 147 does.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEndlessSpawner { 
        get {
            if (_matcherBattleEndlessSpawner == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(147);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEndlessSpawner = matcher;
            }
            
            return _matcherBattleEndlessSpawner;
        }
    }

    /// <summary>
    /// Index 148. The cached field is static, so a single instance serves every context and every
    /// caller in the process.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEnemyGroupSpawnerGroupWorldEids { 
        get {
            if (_matcherBattleEnemyGroupSpawnerGroupWorldEids == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(148);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEnemyGroupSpawnerGroupWorldEids = matcher;
            }
            
            return _matcherBattleEnemyGroupSpawnerGroupWorldEids;
        }
    }

    /// <summary>
    /// Index 149. The literal must stay in step with the position of the same component in
    /// BattleComponentsLookup; if they drift apart, the matcher selects a different component than
    /// its property name says.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEnemyGroupUnitLeftCount { 
        get {
            if (_matcherBattleEnemyGroupUnitLeftCount == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(149);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEnemyGroupUnitLeftCount = matcher;
            }
            
            return _matcherBattleEnemyGroupUnitLeftCount;
        }
    }

    /// <summary>
    /// Index 150. Apart from the one allocation on first access, reading this property changes no
    /// state.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEntityManageService { 
        get {
            if (_matcherBattleEntityManageService == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(150);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEntityManageService = matcher;
            }
            
            return _matcherBattleEntityManageService;
        }
    }

    /// <summary>
    /// Index 585. Like the other matchers, it reads its names from
    /// BattleComponentsLookup.componentNames, so every matcher's text agrees on what each index is
    /// called.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventAnyDamageNumListener { 
        get {
            if (_matcherBattleEventAnyDamageNumListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(585);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventAnyDamageNumListener = matcher;
            }
            
            return _matcherBattleEventAnyDamageNumListener;
        }
    }

    /// <summary>
    /// Index 586. An entity matches only if it holds this exact index; holding index 152 alone,
    /// used by BattleEventGlobalSkillFinished, is not enough.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventAnyGlobalSkillFinishedListener { 
        get {
            if (_matcherBattleEventAnyGlobalSkillFinishedListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(586);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventAnyGlobalSkillFinishedListener = matcher;
            }
            
            return _matcherBattleEventAnyGlobalSkillFinishedListener;
        }
    }

    /// <summary>
    /// Index 587. This is a separate index from 153, which BattleEventGlobalSkillTriggered uses, so
    /// each property filters its own component independently.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventAnyGlobalSkillTriggeredListener { 
        get {
            if (_matcherBattleEventAnyGlobalSkillTriggeredListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(587);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventAnyGlobalSkillTriggeredListener = matcher;
            }
            
            return _matcherBattleEventAnyGlobalSkillTriggeredListener;
        }
    }

    /// <summary>
    /// Index 151. Properties are ordered by name rather than by index, which is why 151 appears
    /// here after 585 to 587.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventDamageNum { 
        get {
            if (_matcherBattleEventDamageNum == null) {
                // Same build step as above, with 151 as the only required index.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(151);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventDamageNum = matcher;
            }
            
            return _matcherBattleEventDamageNum;
        }
    }

    /// <summary>
    /// Index 152. An entity gaining this component starts matching, and loses the match as soon as
    /// the component is removed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventGlobalSkillFinished { 
        get {
            if (_matcherBattleEventGlobalSkillFinished == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(152);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventGlobalSkillFinished = matcher;
            }
            
            return _matcherBattleEventGlobalSkillFinished;
        }
    }

    /// <summary>
    /// Index 153. Once the first read has run, this getter is just a null test and a field read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventGlobalSkillTriggered { 
        get {
            if (_matcherBattleEventGlobalSkillTriggered == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(153);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventGlobalSkillTriggered = matcher;
            }
            
            return _matcherBattleEventGlobalSkillTriggered;
        }
    }

    /// <summary>
    /// Index 154. It is paired by name with BattleEventGlowListener, but the two matchers share no
    /// index, so neither implies the other.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventGlow { 
        get {
            if (_matcherBattleEventGlow == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(154);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventGlow = matcher;
            }
            
            return _matcherBattleEventGlow;
        }
    }

    /// <summary>
    /// Index 588. Its text output lists the name found at position 588 of the lookup table.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventGlowListener { 
        get {
            if (_matcherBattleEventGlowListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(588);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventGlowListener = matcher;
            }
            
            return _matcherBattleEventGlowListener;
        }
    }

    /// <summary>
    /// Index 155. Matching depends only on whether the component is present, never on the values it
    /// holds.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAirborne { 
        get {
            if (_matcherBattleEventUnitAirborne == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(155);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAirborne = matcher;
            }
            
            return _matcherBattleEventUnitAirborne;
        }
    }

    /// <summary>
    /// Index 589. An entity carrying 155 without 589 matches BattleEventUnitAirborne only; one
    /// carrying both matches both properties.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAirborneListener { 
        get {
            if (_matcherBattleEventUnitAirborneListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(589);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAirborneListener = matcher;
            }
            
            return _matcherBattleEventUnitAirborneListener;
        }
    }

    /// <summary>
    /// Index 156. Its getter uses the same lazy-build and cache steps as every other property in
    /// this class.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAnimCommand { 
        get {
            if (_matcherBattleEventUnitAnimCommand == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(156);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAnimCommand = matcher;
            }
            
            return _matcherBattleEventUnitAnimCommand;
        }
    }

    /// <summary>
    /// Index 590. The cached instance is never replaced once stored, so callers may keep their own
    /// reference to it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAnimCommandListener { 
        get {
            if (_matcherBattleEventUnitAnimCommandListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(590);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAnimCommandListener = matcher;
            }
            
            return _matcherBattleEventUnitAnimCommandListener;
        }
    }

    /// <summary>
    /// Index 157. It has no listener counterpart among these properties; the next property moves on
    /// to index 158.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAnimTriggeredSkillIdx { 
        get {
            if (_matcherBattleEventUnitAnimTriggeredSkillIdx == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(157);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAnimTriggeredSkillIdx = matcher;
            }
            
            return _matcherBattleEventUnitAnimTriggeredSkillIdx;
        }
    }

    /// <summary>
    /// Index 158. Reading it on one line and again later yields the same object, so equality checks
    /// between the two results succeed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAssassinMoved { 
        get {
            if (_matcherBattleEventUnitAssassinMoved == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(158);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAssassinMoved = matcher;
            }
            
            return _matcherBattleEventUnitAssassinMoved;
        }
    }

    /// <summary>
    /// Index 591. Like every other property here, it is independent of its name pair,
    /// BattleEventUnitAssassinMoved, which uses index 158.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitAssassinMovedListener { 
        get {
            if (_matcherBattleEventUnitAssassinMovedListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(591);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitAssassinMovedListener = matcher;
            }
            
            return _matcherBattleEventUnitAssassinMovedListener;
        }
    }

    /// <summary>
    /// Index 159. As with all single-index matchers here, an entity either holds this component and
    /// matches, or does not.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitBanish { 
        get {
            if (_matcherBattleEventUnitBanish == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(159);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitBanish = matcher;
            }
            
            return _matcherBattleEventUnitBanish;
        }
    }

    /// <summary>
    /// Index 592. It selects a different component from BattleEventUnitBanish, so holding 159 alone
    /// leaves an entity out of this match.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitBanishListener { 
        get {
            if (_matcherBattleEventUnitBanishListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(592);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitBanishListener = matcher;
            }
            
            return _matcherBattleEventUnitBanishListener;
        }
    }

    /// <summary>
    /// Index 160. The first read fills the static cache; later reads cost only the null test.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitCharm { 
        get {
            if (_matcherBattleEventUnitCharm == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(160);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitCharm = matcher;
            }
            
            return _matcherBattleEventUnitCharm;
        }
    }

    /// <summary>
    /// Index 593. Its cast and name assignment mirror the first property, and the same rule holds:
    /// the index must fall inside the name table.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitCharmListener { 
        get {
            if (_matcherBattleEventUnitCharmListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(593);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitCharmListener = matcher;
            }
            
            return _matcherBattleEventUnitCharmListener;
        }
    }

    /// <summary>
    /// Index 161. Any extra components on an entity are ignored, because AllOf only requires its
    /// listed index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitCurse { 
        get {
            if (_matcherBattleEventUnitCurse == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(161);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitCurse = matcher;
            }
            
            return _matcherBattleEventUnitCurse;
        }
    }

    /// <summary>
    /// Index 594. Its paired non-listener property uses index 161, and the two results overlap only
    /// for entities holding both components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitCurseListener { 
        get {
            if (_matcherBattleEventUnitCurseListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(594);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitCurseListener = matcher;
            }
            
            return _matcherBattleEventUnitCurseListener;
        }
    }

    /// <summary>
    /// Index 162. The matcher instance is created once and then reused for the rest of the process.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDisarm { 
        get {
            if (_matcherBattleEventUnitDisarm == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(162);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDisarm = matcher;
            }
            
            return _matcherBattleEventUnitDisarm;
        }
    }

    /// <summary>
    /// Index 595. Reference identity is stable after the first read, which keeps lookups keyed by
    /// this matcher consistent.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDisarmListener { 
        get {
            if (_matcherBattleEventUnitDisarmListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(595);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDisarmListener = matcher;
            }
            
            return _matcherBattleEventUnitDisarmListener;
        }
    }

    /// <summary>
    /// Index 163. It is paired by name with the listener matcher at 596; the two are built and
    /// cached independently.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgAccGen { 
        get {
            if (_matcherBattleEventUnitDmgAccGen == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(163);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgAccGen = matcher;
            }
            
            return _matcherBattleEventUnitDmgAccGen;
        }
    }

    /// <summary>
    /// Index 596. An entity needs component 596 itself; carrying only 163 does not satisfy this
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgAccGenListener { 
        get {
            if (_matcherBattleEventUnitDmgAccGenListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(596);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgAccGenListener = matcher;
            }
            
            return _matcherBattleEventUnitDmgAccGenListener;
        }
    }

    /// <summary>
    /// Index 164. The getter takes no arguments and reads no other property, so the order in which
    /// properties are accessed cannot change its result.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgAccRemove { 
        get {
            if (_matcherBattleEventUnitDmgAccRemove == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(164);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgAccRemove = matcher;
            }
            
            return _matcherBattleEventUnitDmgAccRemove;
        }
    }

    /// <summary>
    /// Index 597. Only this one index is required, so the match set shrinks only when entities lose
    /// component 597.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgAccRemoveListener { 
        get {
            if (_matcherBattleEventUnitDmgAccRemoveListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(597);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgAccRemoveListener = matcher;
            }
            
            return _matcherBattleEventUnitDmgAccRemoveListener;
        }
    }

    /// <summary>
    /// Index 165. It is one of four matchers here whose names share the DmgRestore stem, with
    /// indices 165, 598, 166 and 599, each selecting a distinct component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgRestoreGen { 
        get {
            if (_matcherBattleEventUnitDmgRestoreGen == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(165);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgRestoreGen = matcher;
            }
            
            return _matcherBattleEventUnitDmgRestoreGen;
        }
    }

    /// <summary>
    /// Index 598. Its printed text uses the name at position 598 of
    /// BattleComponentsLookup.componentNames.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgRestoreGenListener { 
        get {
            if (_matcherBattleEventUnitDmgRestoreGenListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(598);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgRestoreGenListener = matcher;
            }
            
            return _matcherBattleEventUnitDmgRestoreGenListener;
        }
    }

    /// <summary>
    /// Index 166. It filters on its own index and on nothing related to the 165 of
    /// BattleEventUnitDmgRestoreGen.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgRestoreRemove { 
        get {
            if (_matcherBattleEventUnitDmgRestoreRemove == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(166);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgRestoreRemove = matcher;
            }
            
            return _matcherBattleEventUnitDmgRestoreRemove;
        }
    }

    /// <summary>
    /// Index 599. The first access allocates; after that the getter returns the stored reference
    /// unchanged.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDmgRestoreRemoveListener { 
        get {
            if (_matcherBattleEventUnitDmgRestoreRemoveListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(599);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDmgRestoreRemoveListener = matcher;
            }
            
            return _matcherBattleEventUnitDmgRestoreRemoveListener;
        }
    }

    /// <summary>
    /// Index 167. Having this component is both necessary and sufficient to match.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDodge { 
        get {
            if (_matcherBattleEventUnitDodge == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(167);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDodge = matcher;
            }
            
            return _matcherBattleEventUnitDodge;
        }
    }

    /// <summary>
    /// Index 600. It is paired with BattleEventUnitDodge at 167, and the two can match different
    /// sets of entities.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitDodgeListener { 
        get {
            if (_matcherBattleEventUnitDodgeListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(600);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitDodgeListener = matcher;
            }
            
            return _matcherBattleEventUnitDodgeListener;
        }
    }

    /// <summary>
    /// Index 168. Once built, the cached matcher is returned as is; this getter never rebuilds it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitEnlarge { 
        get {
            if (_matcherBattleEventUnitEnlarge == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(168);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitEnlarge = matcher;
            }
            
            return _matcherBattleEventUnitEnlarge;
        }
    }

    /// <summary>
    /// Index 601. An entity with only 168 appears under BattleEventUnitEnlarge but not here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitEnlargeListener { 
        get {
            if (_matcherBattleEventUnitEnlargeListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(601);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitEnlargeListener = matcher;
            }
            
            return _matcherBattleEventUnitEnlargeListener;
        }
    }

    /// <summary>
    /// Index 169. A static cache means every caller shares this one matcher object.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitFear { 
        get {
            if (_matcherBattleEventUnitFear == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(169);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitFear = matcher;
            }
            
            return _matcherBattleEventUnitFear;
        }
    }

    /// <summary>
    /// Index 602. As elsewhere, the index must match the component's position in
    /// BattleComponentsLookup for the name shown and the component selected to agree.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitFearListener { 
        get {
            if (_matcherBattleEventUnitFearListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(602);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitFearListener = matcher;
            }
            
            return _matcherBattleEventUnitFearListener;
        }
    }

    /// <summary>
    /// Index 170. A single required index keeps this test to one component check.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitGrabbed { 
        get {
            if (_matcherBattleEventUnitGrabbed == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(170);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitGrabbed = matcher;
            }
            
            return _matcherBattleEventUnitGrabbed;
        }
    }

    /// <summary>
    /// Index 603. It is independent of index 170 used by BattleEventUnitGrabbed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitGrabbedListener { 
        get {
            if (_matcherBattleEventUnitGrabbedListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(603);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitGrabbedListener = matcher;
            }
            
            return _matcherBattleEventUnitGrabbedListener;
        }
    }

    /// <summary>
    /// Index 171. Name ordering places it before its Failed variant at 172 and before both listener
    /// matchers at 604 and 605.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitHILLStun { 
        get {
            if (_matcherBattleEventUnitHILLStun == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(171);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitHILLStun = matcher;
            }
            
            return _matcherBattleEventUnitHILLStun;
        }
    }

    /// <summary>
    /// Index 172. It selects a separate component from the 171 of BattleEventUnitHILLStun, so an
    /// entity can match either, both or neither.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitHILLStunFailed { 
        get {
            if (_matcherBattleEventUnitHILLStunFailed == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(172);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitHILLStunFailed = matcher;
            }
            
            return _matcherBattleEventUnitHILLStunFailed;
        }
    }

    /// <summary>
    /// Index 604. It follows the same lazy pattern; the first read builds the matcher, and later
    /// reads reuse it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitHILLStunFailedListener { 
        get {
            if (_matcherBattleEventUnitHILLStunFailedListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(604);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitHILLStunFailedListener = matcher;
            }
            
            return _matcherBattleEventUnitHILLStunFailedListener;
        }
    }

    /// <summary>
    /// Index 605. Despite being listed after index 604, it pairs by name with the index 171
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitHILLStunListener { 
        get {
            if (_matcherBattleEventUnitHILLStunListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(605);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitHILLStunListener = matcher;
            }
            
            return _matcherBattleEventUnitHILLStunListener;
        }
    }

    /// <summary>
    /// Index 173. Component values play no part; only the presence of index 173 is tested.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitHitEffect { 
        get {
            if (_matcherBattleEventUnitHitEffect == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(173);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitHitEffect = matcher;
            }
            
            return _matcherBattleEventUnitHitEffect;
        }
    }

    /// <summary>
    /// Index 606. Holding 173 alone does not match here; the entity needs component 606.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitHitEffectListener { 
        get {
            if (_matcherBattleEventUnitHitEffectListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(606);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitHitEffectListener = matcher;
            }
            
            return _matcherBattleEventUnitHitEffectListener;
        }
    }

    /// <summary>
    /// Index 174. Reads after the first cost only a null comparison and a static field load.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitImmuneCC { 
        get {
            if (_matcherBattleEventUnitImmuneCC == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(174);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitImmuneCC = matcher;
            }
            
            return _matcherBattleEventUnitImmuneCC;
        }
    }

    /// <summary>
    /// Index 607. The matcher names come from the shared lookup, so its text agrees with every
    /// other matcher about index 607.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitImmuneCCListener { 
        get {
            if (_matcherBattleEventUnitImmuneCCListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(607);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitImmuneCCListener = matcher;
            }
            
            return _matcherBattleEventUnitImmuneCCListener;
        }
    }

    /// <summary>
    /// Index 175. Any entity holding component 175 matches, however many other components it has.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitMiss { 
        get {
            if (_matcherBattleEventUnitMiss == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(175);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitMiss = matcher;
            }
            
            return _matcherBattleEventUnitMiss;
        }
    }

    /// <summary>
    /// Index 608. It is the highest index in this class; its name must still exist at that position
    /// in the lookup table.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitMissListener { 
        get {
            if (_matcherBattleEventUnitMissListener == null) {
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(608);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitMissListener = matcher;
            }
            
            return _matcherBattleEventUnitMissListener;
        }
    }

    /// <summary>
    /// Index 176. The same rules hold here as for every property above: one required index, built
    /// on first read and cached statically.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitPersevereGen { 
        get {
            if (_matcherBattleEventUnitPersevereGen == null) {
                // This AllOf call runs at most once per null field, so the matcher for 176 is
                // normally allocated a single time.
                var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(176);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitPersevereGen = matcher;
            }
            
            // Later reads return this stored instance, so code comparing matchers by reference
            // sees one object.
            return _matcherBattleEventUnitPersevereGen;
        }
    }
}
