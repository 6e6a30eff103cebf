/*
 * Builds and caches one Entitas matcher per battle component, each backed by its own static field
 * and getter. On first read a getter finds its field null, builds an AllOf matcher over that
 * component's index from BattleComponentsLookup, attaches the lookup's componentNames, stores it,
 * and returns it. Every later read returns that same stored instance. The fields are static, so
 * each matcher is shared by all callers in the process. No getter depends on another, so they can
 * be read in any order.
 */
using Entitas;

public sealed partial class BattleMatcher {

    /// <summary>
    /// Holds the matcher once it is built. It stays null until the property below is first read,
    /// and that null is the only test used to decide whether to build.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyHILLStunOwnerEid;

    /// <summary>
    /// Returns a matcher whose single AllOf condition is the BattleProxyHILLStunOwnerEid index. An
    /// entity matches whenever it has that component, whatever other components it carries.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleProxyHILLStunOwnerEid {
        get {
            // The null test makes construction happen once. Later reads skip straight to the
            // return and hand back the same object.
            if (_matcherBattleProxyHILLStunOwnerEid == null) {
                // AllOf is declared to return an interface type. The cast to the concrete
                // Matcher<BattleEntity> is what exposes the componentNames member set on the next
                // line.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyHILLStunOwnerEid);
                // Names are attached before the field is assigned, so the stored matcher already
                // carries them when any caller first gets it. The names let the matcher describe
                // itself with component names rather than bare indices.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyHILLStunOwnerEid = matcher;
            }

            // Returns the cached instance. Its reference stays the same across calls, so code that
            // compares or keys on this object always sees one value.
            return _matcherBattleProxyHILLStunOwnerEid;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyHeal;

    /// <summary>
    /// With one index in the AllOf list, the matcher's whole condition is the BattleProxyHeal index
    /// taken from the lookup. Nothing else about the entity is checked.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleProxyHeal {
        get {
            if (_matcherBattleProxyHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyHeal = matcher;
            }

            return _matcherBattleProxyHeal;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyJoinUnit;

    /// <summary>
    /// Only presence is tested. An entity carrying BattleProxyJoinUnit matches whatever values that
    /// component holds, and its other components neither help nor prevent the match.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleProxyJoinUnit {
        get {
            if (_matcherBattleProxyJoinUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyJoinUnit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyJoinUnit = matcher;
            }

            return _matcherBattleProxyJoinUnit;
        }
    }

    /// <summary>
    /// Only this getter's null branch writes the field. The property has no setter, so callers
    /// cannot swap in a different BattleProxyPush matcher.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyPush;

    public static Entitas.IMatcher<BattleEntity> BattleProxyPush {
        get {
            if (_matcherBattleProxyPush == null) {
                // Worked case: an entity holding BattleProxyPush and BattleTeam satisfies this
                // matcher and the BattleTeam one, yet neither matcher asks for the other
                // component.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyPush);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyPush = matcher;
            }

            return _matcherBattleProxyPush;
        }
    }

    /// <summary>
    /// Private by default, so the cached BattleProxyRecovery matcher can be reached only through
    /// the getter below, which builds it before handing it out.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyRecovery;

    public static Entitas.IMatcher<BattleEntity> BattleProxyRecovery {
        get {
            if (_matcherBattleProxyRecovery == null) {
                // The cast relies on AllOf producing a Matcher<BattleEntity>. Its purpose is to
                // reach the concrete class's componentNames member.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyRecovery);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyRecovery = matcher;
            }

            return _matcherBattleProxyRecovery;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyRetreatUnit;

    /// <summary>
    /// An entity matches only while the BattleProxyRetreatUnit component is present. Once that
    /// component is removed, the same entity no longer satisfies this matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleProxyRetreatUnit {
        get {
            if (_matcherBattleProxyRetreatUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyRetreatUnit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyRetreatUnit = matcher;
            }

            return _matcherBattleProxyRetreatUnit;
        }
    }

    /// <summary>
    /// Before the first read of BattleProxySwapUnit this field is null. After that read, no code
    /// here sets it back, so it keeps referring to the built matcher.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxySwapUnit;

    public static Entitas.IMatcher<BattleEntity> BattleProxySwapUnit {
        get {
            if (_matcherBattleProxySwapUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxySwapUnit);
                // Setting componentNames changes only how the matcher describes its indices. It
                // does not change which entities the BattleProxySwapUnit matcher accepts.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxySwapUnit = matcher;
            }

            return _matcherBattleProxySwapUnit;
        }
    }

    /// <summary>
    /// The field and the return type are the IMatcher interface, while the local variable is the
    /// concrete class. Callers therefore see only interface members, not componentNames.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyTrueDamage;

    public static Entitas.IMatcher<BattleEntity> BattleProxyTrueDamage {
        get {
            if (_matcherBattleProxyTrueDamage == null) {
                // Building the matcher only records the BattleProxyTrueDamage index and looks at
                // no entity, so construction does not depend on the current battle state.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyTrueDamage);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyTrueDamage = matcher;
            }

            return _matcherBattleProxyTrueDamage;
        }
    }

    /// <summary>
    /// Construction is deferred to the first read, so a program that never asks for the
    /// BattleProxyUnitRevive matcher never allocates it.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyUnitRevive;

    /// <summary>
    /// Requires exactly one component. To select entities that must also hold another component,
    /// list both indices in a separate AllOf rather than nesting this matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleProxyUnitRevive {
        get {
            if (_matcherBattleProxyUnitRevive == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleProxyUnitRevive);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleProxyUnitRevive = matcher;
            }

            return _matcherBattleProxyUnitRevive;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleRangeUnit;

    /// <summary>
    /// Matching ignores the values inside BattleRangeUnit. Two entities with different data in that
    /// component both satisfy this matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleRangeUnit {
        get {
            if (_matcherBattleRangeUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleRangeUnit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleRangeUnit = matcher;
            }

            return _matcherBattleRangeUnit;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleResetCmd;

    public static Entitas.IMatcher<BattleEntity> BattleResetCmd {
        get {
            if (_matcherBattleResetCmd == null) {
                // An entity lacking BattleResetCmd is rejected even if it has every other battle
                // component. AllOf demands each listed index, and this list has exactly one.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleResetCmd);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleResetCmd = matcher;
            }

            return _matcherBattleResetCmd;
        }
    }

    /// <summary>
    /// Because the field is written last, a non-null value here means the BattleShieldInst matcher
    /// has already been built and given its names.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleShieldInst;

    /// <summary>
    /// This is a presence test only. Any number of entities holding BattleShieldInst can match at
    /// once, and the matcher puts no limit on how many.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleShieldInst {
        get {
            if (_matcherBattleShieldInst == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleShieldInst);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleShieldInst = matcher;
            }

            return _matcherBattleShieldInst;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSingleAtkToSplashAtkInfo;

    public static Entitas.IMatcher<BattleEntity> BattleSingleAtkToSplashAtkInfo {
        get {
            if (_matcherBattleSingleAtkToSplashAtkInfo == null) {
                // The index argument comes straight from BattleComponentsLookup, so this matcher
                // and any other code using that lookup entry refer to the same component slot.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSingleAtkToSplashAtkInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSingleAtkToSplashAtkInfo = matcher;
            }

            return _matcherBattleSingleAtkToSplashAtkInfo;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSoundAnyEffectListener;

    /// <summary>
    /// The code gives listener components no special treatment. This matcher is built exactly like
    /// the rest and differs only in the BattleSoundAnyEffectListener index it lists.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleSoundAnyEffectListener {
        get {
            if (_matcherBattleSoundAnyEffectListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSoundAnyEffectListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSoundAnyEffectListener = matcher;
            }

            return _matcherBattleSoundAnyEffectListener;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSoundEffect;

    /// <summary>
    /// Entities match on having BattleSoundEffect alone. For example, an entity with only the
    /// listener component from the previous getter does not match here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleSoundEffect {
        get {
            if (_matcherBattleSoundEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSoundEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSoundEffect = matcher;
            }

            return _matcherBattleSoundEffect;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSpawnerIncidentDefGroupIndex;

    /// <summary>
    /// Matching checks whether the component exists, not the value it stores. Entities holding
    /// BattleSpawnerIncidentDefGroupIndex with different stored values all match alike.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleSpawnerIncidentDefGroupIndex {
        get {
            if (_matcherBattleSpawnerIncidentDefGroupIndex == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSpawnerIncidentDefGroupIndex);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSpawnerIncidentDefGroupIndex = matcher;
            }

            return _matcherBattleSpawnerIncidentDefGroupIndex;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSpawnerSpawnGroupIndex;

    public static Entitas.IMatcher<BattleEntity> BattleSpawnerSpawnGroupIndex {
        get {
            if (_matcherBattleSpawnerSpawnGroupIndex == null) {
                // Example: an entity with BattleSpawnerSpawnGroupIndex but no
                // BattleSpawnerIncidentDefGroupIndex matches this matcher and fails the previous
                // one.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSpawnerSpawnGroupIndex);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSpawnerSpawnGroupIndex = matcher;
            }

            return _matcherBattleSpawnerSpawnGroupIndex;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSplashAttackActionLimitInfo;

    /// <summary>
    /// This matcher is satisfied by an entity holding BattleSplashAttackActionLimitInfo. It does
    /// not also require BattleSplashAttack, because only the one index is listed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleSplashAttackActionLimitInfo {
        get {
            if (_matcherBattleSplashAttackActionLimitInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSplashAttackActionLimitInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSplashAttackActionLimitInfo = matcher;
            }

            return _matcherBattleSplashAttackActionLimitInfo;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSplashAttack;

    public static Entitas.IMatcher<BattleEntity> BattleSplashAttack {
        get {
            if (_matcherBattleSplashAttack == null) {
                // Only BattleSplashAttack is listed. Entities holding the similarly named
                // action-limit or exclude-target components, but not this one, are not matched.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSplashAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSplashAttack = matcher;
            }

            return _matcherBattleSplashAttack;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSplashExcludeTarget;

    /// <summary>
    /// Any entity holding BattleSplashExcludeTarget qualifies. The matcher itself expresses no
    /// exclusion, since it is built with AllOf and has no NoneOf part.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleSplashExcludeTarget {
        get {
            if (_matcherBattleSplashExcludeTarget == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSplashExcludeTarget);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSplashExcludeTarget = matcher;
            }

            return _matcherBattleSplashExcludeTarget;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsDeal;

    public static Entitas.IMatcher<BattleEntity> BattleStatisticsDeal {
        get {
            if (_matcherBattleStatisticsDeal == null) {
                // The matcher tests for the BattleStatisticsDeal component and reads none of the
                // data it carries.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleStatisticsDeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleStatisticsDeal = matcher;
            }

            return _matcherBattleStatisticsDeal;
        }
    }

    /// <summary>
    /// This matcher is distinct from the BattleProxyHeal matcher earlier in the class. The two
    /// fields hold matchers over different lookup indices.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsHeal;

    /// <summary>
    /// Presence of BattleStatisticsHeal is the sole condition. This matcher and the
    /// BattleStatisticsDeal one can both match the same entity when it carries both components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleStatisticsHeal {
        get {
            if (_matcherBattleStatisticsHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleStatisticsHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleStatisticsHeal = matcher;
            }

            return _matcherBattleStatisticsHeal;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsSkillCount;

    public static Entitas.IMatcher<BattleEntity> BattleStatisticsSkillCount {
        get {
            if (_matcherBattleStatisticsSkillCount == null) {
                // Whatever value the component stores, including zero or an empty value, makes no
                // difference. The matcher only asks whether BattleStatisticsSkillCount is
                // attached.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleStatisticsSkillCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleStatisticsSkillCount = matcher;
            }

            return _matcherBattleStatisticsSkillCount;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsUnitID;

    /// <summary>
    /// No call order is needed. This getter builds its own matcher when first read and does not
    /// rely on any other matcher in the class having been built.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleStatisticsUnitID {
        get {
            if (_matcherBattleStatisticsUnitID == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleStatisticsUnitID);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleStatisticsUnitID = matcher;
            }

            return _matcherBattleStatisticsUnitID;
        }
    }

    /// <summary>
    /// This is the first of three separate fields for the similarly named BattleSubUnitDOPE
    /// components that follow. Building one of them never builds the others.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleSubUnitDOPE;

    public static Entitas.IMatcher<BattleEntity> BattleSubUnitDOPE {
        get {
            if (_matcherBattleSubUnitDOPE == null) {
                // Requires only BattleSubUnitDOPE. An entity carrying BattleSubUnitDOPEEid without
                // it is not matched, because each index is tested on its own.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSubUnitDOPE);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSubUnitDOPE = matcher;
            }

            return _matcherBattleSubUnitDOPE;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSubUnitDOPEEid;

    /// <summary>
    /// Matches entities that hold BattleSubUnitDOPEEid, whatever value is stored in it. The matcher
    /// does not compare that value with any other entity.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleSubUnitDOPEEid {
        get {
            if (_matcherBattleSubUnitDOPEEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSubUnitDOPEEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSubUnitDOPEEid = matcher;
            }

            return _matcherBattleSubUnitDOPEEid;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleSubUnitDOPEEidListener;

    public static Entitas.IMatcher<BattleEntity> BattleSubUnitDOPEEidListener {
        get {
            if (_matcherBattleSubUnitDOPEEidListener == null) {
                // Example: an entity with BattleSubUnitDOPEEid and BattleSubUnitDOPEEidListener
                // matches both this and the BattleSubUnitDOPEEid matcher. One with only the
                // listener matches this one alone.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleSubUnitDOPEEidListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleSubUnitDOPEEidListener = matcher;
            }

            return _matcherBattleSubUnitDOPEEidListener;
        }
    }

    /// <summary>
    /// A first read both constructs and names the BattleTargetInfo matcher, so callers never
    /// receive an unnamed instance.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTargetInfo;

    /// <summary>
    /// The matcher checks that BattleTargetInfo is attached and nothing about its contents.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTargetInfo {
        get {
            if (_matcherBattleTargetInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTargetInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTargetInfo = matcher;
            }

            return _matcherBattleTargetInfo;
        }
    }

    /// <summary>
    /// After the first read, this property costs only a null comparison and a field load.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTeam;

    /// <summary>
    /// Entities with any BattleTeam value match alike, since the matcher tests presence and not the
    /// value held. Selecting one value needs further filtering of the matched entities.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTeam {
        get {
            if (_matcherBattleTeam == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTeam);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTeam = matcher;
            }

            return _matcherBattleTeam;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestAnyEffectiveAreaListener;

    public static Entitas.IMatcher<BattleEntity> BattleTestAnyEffectiveAreaListener {
        get {
            if (_matcherBattleTestAnyEffectiveAreaListener == null) {
                // Only this listener index is required. The BattleTestEffectiveArea component
                // further down is not part of this matcher's condition.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestAnyEffectiveAreaListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestAnyEffectiveAreaListener = matcher;
            }

            return _matcherBattleTestAnyEffectiveAreaListener;
        }
    }

    /// <summary>
    /// The long name changes nothing here. The field is filled by the same null-checked, one-time
    /// build as every other field in this class.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestConfigSuppressBattleViewDamageNum;

    public static Entitas.IMatcher<BattleEntity> BattleTestConfigSuppressBattleViewDamageNum {
        get {
            if (_matcherBattleTestConfigSuppressBattleViewDamageNum == null) {
                // The matcher only selects entities holding this component. It changes no state on
                // them.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestConfigSuppressBattleViewDamageNum);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestConfigSuppressBattleViewDamageNum = matcher;
            }

            return _matcherBattleTestConfigSuppressBattleViewDamageNum;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestEffectiveArea;

    public static Entitas.IMatcher<BattleEntity> BattleTestEffectiveArea {
        get {
            if (_matcherBattleTestEffectiveArea == null) {
                // An entity with BattleTestAnyEffectiveAreaListener but without
                // BattleTestEffectiveArea fails this matcher, because the listener index is not
                // listed here.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestEffectiveArea);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestEffectiveArea = matcher;
            }

            return _matcherBattleTestEffectiveArea;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestFreezeDodge;

    /// <summary>
    /// The condition is one index. An entity matches by having BattleTestFreezeDodge, whether or
    /// not it holds the similarly named BattleTestUnitFreeze components below.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTestFreezeDodge {
        get {
            if (_matcherBattleTestFreezeDodge == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestFreezeDodge);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestFreezeDodge = matcher;
            }

            return _matcherBattleTestFreezeDodge;
        }
    }

    /// <summary>
    /// This index is different from BattleTestUnitFreezeSkillCooltime further down, and each has
    /// its own field and matcher.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestFreezeSkillCooltime;

    public static Entitas.IMatcher<BattleEntity> BattleTestFreezeSkillCooltime {
        get {
            if (_matcherBattleTestFreezeSkillCooltime == null) {
                // Example: an entity holding BattleTestUnitFreezeSkillCooltime alone does not
                // satisfy this matcher, since the index listed here is
                // BattleTestFreezeSkillCooltime.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestFreezeSkillCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestFreezeSkillCooltime = matcher;
            }

            return _matcherBattleTestFreezeSkillCooltime;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestRandomValue;

    /// <summary>
    /// The matcher accepts an entity holding BattleTestRandomValue whatever data the component
    /// contains. That content is not inspected.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTestRandomValue {
        get {
            if (_matcherBattleTestRandomValue == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestRandomValue);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestRandomValue = matcher;
            }

            return _matcherBattleTestRandomValue;
        }
    }

    /// <summary>
    /// This is the first of the four BattleTestUnitFreeze matchers, and each of the four keeps its
    /// own static field.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeMove;

    public static Entitas.IMatcher<BattleEntity> BattleTestUnitFreezeMove {
        get {
            if (_matcherBattleTestUnitFreezeMove == null) {
                // Requires BattleTestUnitFreezeMove only. An entity with another
                // BattleTestUnitFreeze component but not this one is rejected.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestUnitFreezeMove);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestUnitFreezeMove = matcher;
            }

            return _matcherBattleTestUnitFreezeMove;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeNormalAttack;

    /// <summary>
    /// Entities qualify by holding BattleTestUnitFreezeNormalAttack. An entity holding several of
    /// these freeze components matches several of these matchers at once.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTestUnitFreezeNormalAttack {
        get {
            if (_matcherBattleTestUnitFreezeNormalAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestUnitFreezeNormalAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestUnitFreezeNormalAttack = matcher;
            }

            return _matcherBattleTestUnitFreezeNormalAttack;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeSkillAttack;

    public static Entitas.IMatcher<BattleEntity> BattleTestUnitFreezeSkillAttack {
        get {
            if (_matcherBattleTestUnitFreezeSkillAttack == null) {
                // The single index means presence alone decides. Neither the order nor the number
                // of other components on the entity affects the result.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestUnitFreezeSkillAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestUnitFreezeSkillAttack = matcher;
            }

            return _matcherBattleTestUnitFreezeSkillAttack;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeSkillCooltime;

    /// <summary>
    /// Satisfied by an entity holding BattleTestUnitFreezeSkillCooltime.
    /// BattleTestFreezeSkillCooltime is not required alongside it, despite the shared suffix.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTestUnitFreezeSkillCooltime {
        get {
            if (_matcherBattleTestUnitFreezeSkillCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTestUnitFreezeSkillCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTestUnitFreezeSkillCooltime = matcher;
            }

            return _matcherBattleTestUnitFreezeSkillCooltime;
        }
    }

    /// <summary>
    /// This is the first of the twelve BattleTimer matchers from here on. Each follows the same
    /// lazy, cached build.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerClashBossActivationDelay;

    /// <summary>
    /// The matcher tests whether the component is present, not what it records. An entity matches
    /// the same before and after its stored value changes.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTimerClashBossActivationDelay {
        get {
            if (_matcherBattleTimerClashBossActivationDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerClashBossActivationDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerClashBossActivationDelay = matcher;
            }

            return _matcherBattleTimerClashBossActivationDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerGlobalSkillPreDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerGlobalSkillPreDelay {
        get {
            if (_matcherBattleTimerGlobalSkillPreDelay == null) {
                // Only the BattleTimerGlobalSkillPreDelay index is listed, so entities carrying
                // BattleTimerPreSkillDelay instead do not match this one.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerGlobalSkillPreDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerGlobalSkillPreDelay = matcher;
            }

            return _matcherBattleTimerGlobalSkillPreDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerGroupEnemySpawnListGen;

    public static Entitas.IMatcher<BattleEntity> BattleTimerGroupEnemySpawnListGen {
        get {
            if (_matcherBattleTimerGroupEnemySpawnListGen == null) {
                // An entity holding BattleTimerInciEsncEnemySpawnListGen but not
                // BattleTimerGroupEnemySpawnListGen fails this matcher. The two spawn-list timers
                // are matched separately.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerGroupEnemySpawnListGen);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerGroupEnemySpawnListGen = matcher;
            }

            return _matcherBattleTimerGroupEnemySpawnListGen;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerInciEsncEnemySpawnListGen;

    public static Entitas.IMatcher<BattleEntity> BattleTimerInciEsncEnemySpawnListGen {
        get {
            if (_matcherBattleTimerInciEsncEnemySpawnListGen == null) {
                // The index is read from the lookup, so if BattleComponentsLookup numbered
                // components differently, this matcher would test the new index with no edit here.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerInciEsncEnemySpawnListGen);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerInciEsncEnemySpawnListGen = matcher;
            }

            return _matcherBattleTimerInciEsncEnemySpawnListGen;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerPreAtkDelay;

    /// <summary>
    /// Entities match by carrying BattleTimerPreAtkDelay. The similarly named
    /// BattleTimerUnitAtkDelay is a different index and is not required.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleTimerPreAtkDelay {
        get {
            if (_matcherBattleTimerPreAtkDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerPreAtkDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerPreAtkDelay = matcher;
            }

            return _matcherBattleTimerPreAtkDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerPreSkillDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerPreSkillDelay {
        get {
            if (_matcherBattleTimerPreSkillDelay == null) {
                // With a lone index in AllOf, an entity matches on BattleTimerPreSkillDelay
                // regardless of whether BattleTimerUnitSkillDelay is also attached.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerPreSkillDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerPreSkillDelay = matcher;
            }

            return _matcherBattleTimerPreSkillDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitAppearDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerUnitAppearDelay {
        get {
            if (_matcherBattleTimerUnitAppearDelay == null) {
                // The matcher leaves the component's contents unread, so an entity holding
                // BattleTimerUnitAppearDelay matches whatever it stores.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerUnitAppearDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerUnitAppearDelay = matcher;
            }

            return _matcherBattleTimerUnitAppearDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitAtkDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerUnitAtkDelay {
        get {
            if (_matcherBattleTimerUnitAtkDelay == null) {
                // Example: an entity with BattleTimerUnitAtkDelay and BattleTimerPreAtkDelay
                // matches both timer matchers, while one with only BattleTimerPreAtkDelay matches
                // just that one.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerUnitAtkDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerUnitAtkDelay = matcher;
            }

            return _matcherBattleTimerUnitAtkDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitDeadDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerUnitDeadDelay {
        get {
            if (_matcherBattleTimerUnitDeadDelay == null) {
                // Matching requires BattleTimerUnitDeadDelay only. BattleTimerUnitForceKillDelay
                // below is not part of this matcher's condition.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerUnitDeadDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerUnitDeadDelay = matcher;
            }

            return _matcherBattleTimerUnitDeadDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitForceKillDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerUnitForceKillDelay {
        get {
            if (_matcherBattleTimerUnitForceKillDelay == null) {
                // Presence decides the match. Adding BattleTimerUnitForceKillDelay to an entity
                // makes it match, and removing it makes it stop matching.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerUnitForceKillDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerUnitForceKillDelay = matcher;
            }

            return _matcherBattleTimerUnitForceKillDelay;
        }
    }

    /// <summary>
    /// This field is independent of the BattleProxyRetreatUnit matcher near the start of this
    /// class.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitRetreatDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerUnitRetreatDelay {
        get {
            if (_matcherBattleTimerUnitRetreatDelay == null) {
                // Entities holding BattleTimerUnitRetreatDelay match whether or not they also
                // carry BattleProxyRetreatUnit.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerUnitRetreatDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerUnitRetreatDelay = matcher;
            }

            return _matcherBattleTimerUnitRetreatDelay;
        }
    }

    /// <summary>
    /// This is the last of the twelve timer matchers and is built on the same pattern.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitSkillDelay;

    public static Entitas.IMatcher<BattleEntity> BattleTimerUnitSkillDelay {
        get {
            if (_matcherBattleTimerUnitSkillDelay == null) {
                // Requires only BattleTimerUnitSkillDelay. BattleUnitActivatedSkillIndex and the
                // other skill-named components play no part.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleTimerUnitSkillDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleTimerUnitSkillDelay = matcher;
            }

            return _matcherBattleTimerUnitSkillDelay;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAIAggroChangeHitCount;

    public static Entitas.IMatcher<BattleEntity> BattleUnitAIAggroChangeHitCount {
        get {
            if (_matcherBattleUnitAIAggroChangeHitCount == null) {
                // Matches on presence, not on any value held inside
                // BattleUnitAIAggroChangeHitCount, so different stored values match alike.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitAIAggroChangeHitCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAIAggroChangeHitCount = matcher;
            }

            return _matcherBattleUnitAIAggroChangeHitCount;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAIAggroChangeTime;

    public static Entitas.IMatcher<BattleEntity> BattleUnitAIAggroChangeTime {
        get {
            if (_matcherBattleUnitAIAggroChangeTime == null) {
                // An entity can satisfy this matcher and the BattleUnitAIAggroChangeHitCount one
                // at the same time if it holds both components. Neither matcher excludes the
                // other.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitAIAggroChangeTime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAIAggroChangeTime = matcher;
            }

            return _matcherBattleUnitAIAggroChangeTime;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitActivatedSkillIndex;

    public static Entitas.IMatcher<BattleEntity> BattleUnitActivatedSkillIndex {
        get {
            if (_matcherBattleUnitActivatedSkillIndex == null) {
                // The stored data is not inspected. Any entity carrying
                // BattleUnitActivatedSkillIndex matches, whichever value it holds.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitActivatedSkillIndex);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitActivatedSkillIndex = matcher;
            }

            return _matcherBattleUnitActivatedSkillIndex;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAffectedAuraEids;

    public static Entitas.IMatcher<BattleEntity> BattleUnitAffectedAuraEids {
        get {
            if (_matcherBattleUnitAffectedAuraEids == null) {
                // The matcher does not look inside BattleUnitAffectedAuraEids. An entity matches
                // as soon as the component is attached, whatever it holds.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitAffectedAuraEids);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAffectedAuraEids = matcher;
            }

            return _matcherBattleUnitAffectedAuraEids;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAggroEid;

    public static Entitas.IMatcher<BattleEntity> BattleUnitAggroEid {
        get {
            if (_matcherBattleUnitAggroEid == null) {
                // An entity with BattleUnitAggroEid matches here whether or not it also has
                // BattleUnitAggroLocked, since that index is not listed.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitAggroEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAggroEid = matcher;
            }

            return _matcherBattleUnitAggroEid;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAggroLocked;

    /// <summary>
    /// Presence of BattleUnitAggroLocked is the whole test. Requiring it together with
    /// BattleUnitAggroEid would need a separate matcher that lists both indices.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitAggroLocked {
        get {
            if (_matcherBattleUnitAggroLocked == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitAggroLocked);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAggroLocked = matcher;
            }

            return _matcherBattleUnitAggroLocked;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAnyPortalHPListener;

    public static Entitas.IMatcher<BattleEntity> BattleUnitAnyPortalHPListener {
        get {
            if (_matcherBattleUnitAnyPortalHPListener == null) {
                // Matches entities holding BattleUnitAnyPortalHPListener. No other component,
                // listener or otherwise, is required alongside it.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitAnyPortalHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitAnyPortalHPListener = matcher;
            }

            return _matcherBattleUnitAnyPortalHPListener;
        }
    }

    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitArtInfo;

    /// <summary>
    /// Entities match by carrying BattleUnitArtInfo, whatever data it holds. As with every getter
    /// here, the returned instance stays the same after its first construction.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitArtInfo {
        get {
            if (_matcherBattleUnitArtInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleUnitArtInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitArtInfo = matcher;
            }

            return _matcherBattleUnitArtInfo;
        }
    }
}
