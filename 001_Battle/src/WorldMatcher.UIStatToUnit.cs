/*
 * Supplies one static Entitas matcher per world component, each built lazily on first read and
 * then cached, so every later read returns the same instance. Every getter takes the same path: it
 * tests its backing field for null, builds an AllOf matcher over a single index from
 * WorldComponentsLookup, casts it to the concrete Matcher<WorldEntity> to attach the shared
 * componentNames, stores it and returns it. The matchers share no state beyond
 * WorldComponentsLookup, and they can be read in any order. Each one admits an entity only while
 * that single component is present and ignores every other component the entity holds.
 */
using Entitas;
public sealed partial class WorldMatcher {

    /// <summary>
    /// The cast is needed because componentNames is set on the concrete Matcher class, not on the
    /// interface that AllOf returns. The names only make the matcher's text output readable; they
    /// do not change which entities match. If AllOf ever built a different concrete type, this
    /// getter would throw InvalidCastException on its first read, not later.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatCriRate { get { if (_matcherWorldUIStatCriRate == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatCriRate); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatCriRate = matcher; } return _matcherWorldUIStatCriRate; } }

    /// <summary>
    /// Listener variants select entities by the listener component alone. An entity holding
    /// WorldUIStatCriRate but no listener is not matched here, and an entity holding only the
    /// listener is not matched by the getter above. Only entities carrying both components appear
    /// in both groups.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatCriRateListener { get { if (_matcherWorldUIStatCriRateListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatCriRateListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatCriRateListener = matcher; } return _matcherWorldUIStatCriRateListener; } }

    /// <summary>
    /// After the first read the same instance is returned, so asking a context for a group with
    /// this matcher keeps resolving to one group. Building an equal matcher anew on each read would
    /// be avoided here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatCridRes { get { if (_matcherWorldUIStatCridRes == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatCridRes); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatCridRes = matcher; } return _matcherWorldUIStatCridRes; } }

    /// <summary>
    /// An entity stays matched only while this listener component is attached. Once the component
    /// is removed, the entity leaves every group built from this matcher when that change is
    /// processed.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatCridResListener { get { if (_matcherWorldUIStatCridResListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatCridResListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatCridResListener = matcher; } return _matcherWorldUIStatCridResListener; } }

    /// <summary>
    /// AllOf over a single index checks only that index. For example, an entity holding
    /// WorldUIStatHP together with WorldUnitGuid and WorldUnit is still matched here, because the
    /// extra components are ignored.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatHP { get { if (_matcherWorldUIStatHP == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatHP); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatHP = matcher; } return _matcherWorldUIStatHP; } }

    /// <summary>
    /// This getter pairs with WorldUIStatHP only by name. The two keep separate backing fields, so
    /// either can be created first, or without the other, with no effect on the other's result.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatHPListener { get { if (_matcherWorldUIStatHPListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatHPListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatHPListener = matcher; } return _matcherWorldUIStatHPListener; } }

    /// <summary>
    /// The null test runs on every read. If the backing field were set back to null, the next
    /// access would quietly build and cache a fresh matcher instead of failing.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatHPRestore { get { if (_matcherWorldUIStatHPRestore == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatHPRestore); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatHPRestore = matcher; } return _matcherWorldUIStatHPRestore; } }

    /// <summary>
    /// The index is read from WorldComponentsLookup at the moment the matcher is first built and
    /// then stays fixed for that instance. Any renumbering of the lookup must therefore happen
    /// before this property is first read.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatHPRestoreListener { get { if (_matcherWorldUIStatHPRestoreListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatHPRestoreListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatHPRestoreListener = matcher; } return _matcherWorldUIStatHPRestoreListener; } }

    /// <summary>
    /// Membership depends only on whether the component is present. The value it holds, including
    /// zero or a default, has no effect on whether an entity matches.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatHealInc { get { if (_matcherWorldUIStatHealInc == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatHealInc); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatHealInc = matcher; } return _matcherWorldUIStatHealInc; } }

    /// <summary>
    /// This is built the same way as the other listener getters here. Removing the corresponding
    /// entry from WorldComponentsLookup would break this line at compile time, not at run time.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatHealIncListener { get { if (_matcherWorldUIStatHealIncListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatHealIncListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatHealIncListener = matcher; } return _matcherWorldUIStatHealIncListener; } }

    /// <summary>
    /// WorldUIStatInfo has no listener getter in this class, so only entities holding the component
    /// itself can be selected through this property.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatInfo { get { if (_matcherWorldUIStatInfo == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatInfo); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatInfo = matcher; } return _matcherWorldUIStatInfo; } }

    /// <summary>
    /// The returned IMatcher is typed as an interface without AllOf, AnyOf or NoneOf chaining. A
    /// condition over several components needs its own matcher, built from the lookup indices,
    /// rather than an extension of this one.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatMoveSpeed { get { if (_matcherWorldUIStatMoveSpeed == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatMoveSpeed); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatMoveSpeed = matcher; } return _matcherWorldUIStatMoveSpeed; } }

    /// <summary>
    /// This matches the listener component for WorldUIStatMoveSpeed. It is independent of the value
    /// matcher above, and each caches its own instance.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatMoveSpeedListener { get { if (_matcherWorldUIStatMoveSpeedListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatMoveSpeedListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatMoveSpeedListener = matcher; } return _matcherWorldUIStatMoveSpeedListener; } }

    /// <summary>
    /// The first read allocates a matcher and every later read allocates nothing. Reading this
    /// property inside a per-frame loop therefore costs one allocation for the life of the process.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalAmp { get { if (_matcherWorldUIStatTotalAmp == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalAmp); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalAmp = matcher; } return _matcherWorldUIStatTotalAmp; } }

    /// <summary>
    /// Entities are matched by the listener alone. An entity that gains WorldUIStatTotalAmp without
    /// this listener enters only the group built from the getter above, not the group built from
    /// this one.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalAmpListener { get { if (_matcherWorldUIStatTotalAmpListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalAmpListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalAmpListener = matcher; } return _matcherWorldUIStatTotalAmpListener; } }

    /// <summary>
    /// The getter follows the same single-index AllOf pattern. The index passed in is
    /// WorldComponentsLookup.WorldUIStatTotalAtk, and that index is the only thing that sets this
    /// matcher apart from its neighbours.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalAtk { get { if (_matcherWorldUIStatTotalAtk == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalAtk); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalAtk = matcher; } return _matcherWorldUIStatTotalAtk; } }

    /// <summary>
    /// Used with a context, this matcher yields the entities that currently carry the
    /// WorldUIStatTotalAtkListener component. That set changes as the component is added to or
    /// removed from entities.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalAtkListener { get { if (_matcherWorldUIStatTotalAtkListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalAtkListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalAtkListener = matcher; } return _matcherWorldUIStatTotalAtkListener; } }

    /// <summary>
    /// A matcher that has been cached is never rebuilt by this getter. Setting componentNames again
    /// elsewhere after the first read would therefore act on the same shared instance that all
    /// callers hold.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalDef { get { if (_matcherWorldUIStatTotalDef == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalDef); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalDef = matcher; } return _matcherWorldUIStatTotalDef; } }

    /// <summary>
    /// This is the listener counterpart for WorldUIStatTotalDef. The same rules apply: it tests for
    /// presence only and keeps its own cached instance.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalDefListener { get { if (_matcherWorldUIStatTotalDefListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalDefListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalDefListener = matcher; } return _matcherWorldUIStatTotalDefListener; } }

    /// <summary>
    /// With a single index, the set matched is exactly the set of entities holding
    /// WorldUIStatTotalDmgReduce. No second component can narrow or widen it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalDmgReduce { get { if (_matcherWorldUIStatTotalDmgReduce == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalDmgReduce); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalDmgReduce = matcher; } return _matcherWorldUIStatTotalDmgReduce; } }

    /// <summary>
    /// A listener component on an entity is what makes that entity visible through this matcher.
    /// Entities without it are never returned, whatever other stat components they hold.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalDmgReduceListener { get { if (_matcherWorldUIStatTotalDmgReduceListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalDmgReduceListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalDmgReduceListener = matcher; } return _matcherWorldUIStatTotalDmgReduceListener; } }

    /// <summary>
    /// This getter uses the same lazy pattern. The first caller pays for building the matcher, and
    /// every later caller gets the cached one.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalDod { get { if (_matcherWorldUIStatTotalDod == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalDod); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalDod = matcher; } return _matcherWorldUIStatTotalDod; } }

    /// <summary>
    /// This selects holders of WorldUIStatTotalDodListener. It is independent of
    /// WorldUIStatTotalDod, so listener and value can be added in either order.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalDodListener { get { if (_matcherWorldUIStatTotalDodListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalDodListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalDodListener = matcher; } return _matcherWorldUIStatTotalDodListener; } }

    /// <summary>
    /// If the component behind WorldUIStatTotalHit is removed from an entity, that entity stops
    /// matching here. Nothing in this getter keeps stale members.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalHit { get { if (_matcherWorldUIStatTotalHit == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalHit); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalHit = matcher; } return _matcherWorldUIStatTotalHit; } }

    /// <summary>
    /// This is the listener matcher for WorldUIStatTotalHit. It is built and cached separately from
    /// the value matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalHitListener { get { if (_matcherWorldUIStatTotalHitListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalHitListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalHitListener = matcher; } return _matcherWorldUIStatTotalHitListener; } }

    /// <summary>
    /// Only the presence of WorldUIStatTotalIgnoreDef decides a match. An entity that holds the
    /// component with any value is included.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalIgnoreDef { get { if (_matcherWorldUIStatTotalIgnoreDef == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalIgnoreDef); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalIgnoreDef = matcher; } return _matcherWorldUIStatTotalIgnoreDef; } }

    /// <summary>
    /// This matches entities holding WorldUIStatTotalIgnoreDefListener. An entity holding only the
    /// value component is not included.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalIgnoreDefListener { get { if (_matcherWorldUIStatTotalIgnoreDefListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalIgnoreDefListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalIgnoreDefListener = matcher; } return _matcherWorldUIStatTotalIgnoreDefListener; } }

    /// <summary>
    /// The getter reads WorldComponentsLookup.WorldUIStatTotalPene once, when it builds the
    /// matcher. Later reads reuse the stored instance without reading the lookup again.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalPene { get { if (_matcherWorldUIStatTotalPene == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalPene); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalPene = matcher; } return _matcherWorldUIStatTotalPene; } }

    /// <summary>
    /// This is the listener side of WorldUIStatTotalPene and selects by the listener component
    /// alone.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalPeneListener { get { if (_matcherWorldUIStatTotalPeneListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalPeneListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalPeneListener = matcher; } return _matcherWorldUIStatTotalPeneListener; } }

    /// <summary>
    /// AllOf with one index gives membership equal to holding WorldUIStatTotalRes, and any extra
    /// components on the entity are ignored.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalRes { get { if (_matcherWorldUIStatTotalRes == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalRes); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalRes = matcher; } return _matcherWorldUIStatTotalRes; } }

    /// <summary>
    /// This selects holders of WorldUIStatTotalResListener. It caches its own instance, apart from
    /// the WorldUIStatTotalRes matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatTotalResListener { get { if (_matcherWorldUIStatTotalResListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatTotalResListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatTotalResListener = matcher; } return _matcherWorldUIStatTotalResListener; } }

    /// <summary>
    /// WorldUIStatUpdatePartyInfo has no listener getter in this class. Entities are matched by
    /// holding this component, whatever other components they carry.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUIStatUpdatePartyInfo { get { if (_matcherWorldUIStatUpdatePartyInfo == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUIStatUpdatePartyInfo); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUIStatUpdatePartyInfo = matcher; } return _matcherWorldUIStatUpdatePartyInfo; } }

    /// <summary>
    /// This moves from the UIStat components to the WorldUnit components but uses the identical
    /// single-index AllOf construction. It matches entities holding WorldUnitActiveSkillCurrentID.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitActiveSkillCurrentID { get { if (_matcherWorldUnitActiveSkillCurrentID == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitActiveSkillCurrentID); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitActiveSkillCurrentID = matcher; } return _matcherWorldUnitActiveSkillCurrentID; } }

    /// <summary>
    /// This matches on WorldUnitAnyAscendAvailListener alone. Holding it is enough, with or without
    /// WorldUnitAscendAvail on the same entity.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitAnyAscendAvailListener { get { if (_matcherWorldUnitAnyAscendAvailListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitAnyAscendAvailListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitAnyAscendAvailListener = matcher; } return _matcherWorldUnitAnyAscendAvailListener; } }

    /// <summary>
    /// This selects entities holding WorldUnitAnyGuidListener. It is independent of the
    /// WorldUnitGuid matcher further down, and each is cached separately.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitAnyGuidListener { get { if (_matcherWorldUnitAnyGuidListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitAnyGuidListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitAnyGuidListener = matcher; } return _matcherWorldUnitAnyGuidListener; } }

    /// <summary>
    /// This matches holders of WorldUnitAscendAvail. Because the test is for presence only, any
    /// data the component carries does not affect membership.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitAscendAvail { get { if (_matcherWorldUnitAscendAvail == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitAscendAvail); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitAscendAvail = matcher; } return _matcherWorldUnitAscendAvail; } }

    /// <summary>
    /// This is the listener counterpart of WorldUnitAscendAvail and is distinct from the Any
    /// listener matcher above, since each uses its own component index.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitAscendAvailListener { get { if (_matcherWorldUnitAscendAvailListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitAscendAvailListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitAscendAvailListener = matcher; } return _matcherWorldUnitAscendAvailListener; } }

    /// <summary>
    /// WorldUnitBodyLevel has no listener getter here. This matcher selects every entity holding
    /// the component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitBodyLevel { get { if (_matcherWorldUnitBodyLevel == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitBodyLevel); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitBodyLevel = matcher; } return _matcherWorldUnitBodyLevel; } }

    /// <summary>
    /// WorldUnit is matched with no other condition, so any entity carrying it is selected,
    /// whatever else it holds.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnit { get { if (_matcherWorldUnit == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnit); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnit = matcher; } return _matcherWorldUnit; } }

    /// <summary>
    /// This selects holders of WorldUnitDefaultPowerBaseUnits. It is unrelated to the
    /// WorldUnitDefaultPower matcher below except by name.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitDefaultPowerBaseUnits { get { if (_matcherWorldUnitDefaultPowerBaseUnits == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitDefaultPowerBaseUnits); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitDefaultPowerBaseUnits = matcher; } return _matcherWorldUnitDefaultPowerBaseUnits; } }

    /// <summary>
    /// This matches entities with WorldUnitDefaultPower. The matcher does not require
    /// WorldUnitDefaultPowerUpdateDirty, so entities with or without that component both match.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitDefaultPower { get { if (_matcherWorldUnitDefaultPower == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitDefaultPower); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitDefaultPower = matcher; } return _matcherWorldUnitDefaultPower; } }

    /// <summary>
    /// Membership follows the presence of WorldUnitDefaultPowerUpdateDirty. Adding the component
    /// brings an entity into groups built from this matcher, and removing it takes the entity out.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitDefaultPowerUpdateDirty { get { if (_matcherWorldUnitDefaultPowerUpdateDirty == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitDefaultPowerUpdateDirty); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitDefaultPowerUpdateDirty = matcher; } return _matcherWorldUnitDefaultPowerUpdateDirty; } }

    /// <summary>
    /// This selects holders of WorldUnitFollowLevel and is cached apart from its listener matcher
    /// below.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitFollowLevel { get { if (_matcherWorldUnitFollowLevel == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitFollowLevel); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitFollowLevel = matcher; } return _matcherWorldUnitFollowLevel; } }

    /// <summary>
    /// This is the listener side of WorldUnitFollowLevel. Entities holding only the value component
    /// are not included.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitFollowLevelListener { get { if (_matcherWorldUnitFollowLevelListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitFollowLevelListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitFollowLevelListener = matcher; } return _matcherWorldUnitFollowLevelListener; } }

    /// <summary>
    /// This matches entities holding WorldUnitGearPartGABetterAvail, independent of whether
    /// WorldUnitGearPartGA is present.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGABetterAvail { get { if (_matcherWorldUnitGearPartGABetterAvail == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGABetterAvail); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGABetterAvail = matcher; } return _matcherWorldUnitGearPartGABetterAvail; } }

    /// <summary>
    /// This selects holders of WorldUnitGearPartGABetterAvailListener by that component alone.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGABetterAvailListener { get { if (_matcherWorldUnitGearPartGABetterAvailListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGABetterAvailListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGABetterAvailListener = matcher; } return _matcherWorldUnitGearPartGABetterAvailListener; } }

    /// <summary>
    /// This matches holders of WorldUnitGearPartGA. The GA, GB and GC getters differ only in the
    /// index they pass in.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGA { get { if (_matcherWorldUnitGearPartGA == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGA); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGA = matcher; } return _matcherWorldUnitGearPartGA; } }

    /// <summary>
    /// This is the listener matcher for WorldUnitGearPartGA. It has its own backing field and
    /// cached instance.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGAListener { get { if (_matcherWorldUnitGearPartGAListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGAListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGAListener = matcher; } return _matcherWorldUnitGearPartGAListener; } }

    /// <summary>
    /// This matches entities holding WorldUnitGearPartGBBetterAvail, following the same pattern as
    /// the GA variant with the GB index.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGBBetterAvail { get { if (_matcherWorldUnitGearPartGBBetterAvail == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGBBetterAvail); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGBBetterAvail = matcher; } return _matcherWorldUnitGearPartGBBetterAvail; } }

    /// <summary>
    /// This selects holders of WorldUnitGearPartGBBetterAvailListener and nothing else.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGBBetterAvailListener { get { if (_matcherWorldUnitGearPartGBBetterAvailListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGBBetterAvailListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGBBetterAvailListener = matcher; } return _matcherWorldUnitGearPartGBBetterAvailListener; } }

    /// <summary>
    /// This matches holders of WorldUnitGearPartGB, independent of its BetterAvail and listener
    /// components.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGB { get { if (_matcherWorldUnitGearPartGB == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGB); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGB = matcher; } return _matcherWorldUnitGearPartGB; } }

    /// <summary>
    /// This is the listener side of WorldUnitGearPartGB and selects by that listener component
    /// only.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGBListener { get { if (_matcherWorldUnitGearPartGBListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGBListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGBListener = matcher; } return _matcherWorldUnitGearPartGBListener; } }

    /// <summary>
    /// This matches entities holding WorldUnitGearPartGCBetterAvail, with the same construction as
    /// the GA and GB variants.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGCBetterAvail { get { if (_matcherWorldUnitGearPartGCBetterAvail == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGCBetterAvail); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGCBetterAvail = matcher; } return _matcherWorldUnitGearPartGCBetterAvail; } }

    /// <summary>
    /// This selects holders of WorldUnitGearPartGCBetterAvailListener alone.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGCBetterAvailListener { get { if (_matcherWorldUnitGearPartGCBetterAvailListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGCBetterAvailListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGCBetterAvailListener = matcher; } return _matcherWorldUnitGearPartGCBetterAvailListener; } }

    /// <summary>
    /// This matches holders of WorldUnitGearPartGC, and any extra components on the entity are
    /// ignored.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGC { get { if (_matcherWorldUnitGearPartGC == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGC); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGC = matcher; } return _matcherWorldUnitGearPartGC; } }

    /// <summary>
    /// This is the listener matcher for WorldUnitGearPartGC. It is built and cached separately from
    /// the value matcher above it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGearPartGCListener { get { if (_matcherWorldUnitGearPartGCListener == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGearPartGCListener); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGearPartGCListener = matcher; } return _matcherWorldUnitGearPartGCListener; } }

    /// <summary>
    /// This matches every entity that holds WorldUnitGuid. Because only presence is tested, two
    /// entities holding equal values are both included, and this matcher does not compare values.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitGuid { get { if (_matcherWorldUnitGuid == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitGuid); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitGuid = matcher; } return _matcherWorldUnitGuid; } }

    /// <summary>
    /// This selects holders of WorldUnitHelperService and has no listener getter in this class.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitHelperService { get { if (_matcherWorldUnitHelperService == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitHelperService); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitHelperService = matcher; } return _matcherWorldUnitHelperService; } }

    /// <summary>
    /// This matches entities holding WorldUnitMap, independent of WorldUnitMapId below.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitMap { get { if (_matcherWorldUnitMap == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitMap); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitMap = matcher; } return _matcherWorldUnitMap; } }

    /// <summary>
    /// This is the last getter and follows the same lazy single-index pattern. It selects every
    /// entity holding WorldUnitMapId, whatever value that component holds.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldUnitMapId { get { if (_matcherWorldUnitMapId == null) { var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldUnitMapId); matcher.componentNames = WorldComponentsLookup.componentNames; _matcherWorldUnitMapId = matcher; } return _matcherWorldUnitMapId; } }
}
