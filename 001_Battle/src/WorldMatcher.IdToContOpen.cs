/*
 * Builds and caches one Entitas matcher per WorldEntity component index, so systems and groups can
 * select entities by component without building a new matcher on each access. Every property uses
 * the same lazy pattern. Its static backing field starts null. The first get builds an AllOf
 * matcher over a single index taken from WorldComponentsLookup, attaches that lookup's name table,
 * stores the matcher and returns it, and later gets return the stored instance. No property reads
 * another, so they can be first touched in any order. The lookup's index and name table at that
 * first get are the ones kept in the cached matcher.
 */
using Entitas;

public sealed partial class WorldMatcher {

    /// <summary>
    /// Cache for the Id matcher. It stays null until Id is first read and nothing here clears it,
    /// so the matcher built on that first read is the one every later caller receives.
    /// </summary>
    static IMatcher<WorldEntity> _matcherId;

    public static IMatcher<WorldEntity> Id {
        get {
            // Null is the only signal that the matcher has not been built yet. Once the field is
            // assigned, this branch is skipped and no further allocation happens.
            if (_matcherId == null) {
                // Entitas declares AllOf to return an interface, so the result is cast to the
                // concrete Matcher<WorldEntity> to reach componentNames. With one index, an entity
                // matches when it has the Id component, whatever other components it also carries.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.Id);
                // Giving the matcher the name table lets it print component names instead of bare
                // indices when it is turned into text, for example in debug or error output.
                matcher.componentNames = WorldComponentsLookup.componentNames;
                // The field is assigned only after the names are attached, so the cached matcher
                // is already complete when it is handed out.
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }

    /// <summary>
    /// Cache for the WorldAccountPower matcher. It follows the same first-use build and later reuse
    /// as Id.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAccountPower;

    public static IMatcher<WorldEntity> WorldAccountPower {
        get {
            if (_matcherWorldAccountPower == null) {
                // The single index comes from WorldComponentsLookup.WorldAccountPower, so the only
                // requirement for a match is that this one component is present.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAccountPower);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAccountPower = matcher;
            }

            return _matcherWorldAccountPower;
        }
    }

    /// <summary>
    /// Cache for the WorldAchieveAsmtState matcher. It is null until the property below is first
    /// read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAchieveAsmtState;

    public static IMatcher<WorldEntity> WorldAchieveAsmtState {
        get {
            if (_matcherWorldAchieveAsmtState == null) {
                // This is an AllOf over one index: an entity with WorldAchieveAsmtState matches,
                // and an entity without it does not, regardless of its other components.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAchieveAsmtState);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAchieveAsmtState = matcher;
            }

            return _matcherWorldAchieveAsmtState;
        }
    }

    /// <summary>
    /// The listener matcher is kept apart from the WorldAchieveAsmtState matcher. It selects
    /// entities holding the listener component, and those need not also hold the state component.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAchieveAsmtStateListener;

    public static IMatcher<WorldEntity> WorldAchieveAsmtStateListener {
        get {
            if (_matcherWorldAchieveAsmtStateListener == null) {
                // The index used is WorldAchieveAsmtStateListener, not WorldAchieveAsmtState.
                // Swapping the two would make groups built from this matcher collect the wrong
                // entities.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAchieveAsmtStateListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAchieveAsmtStateListener = matcher;
            }

            return _matcherWorldAchieveAsmtStateListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAchieveGroupID matcher. It is built once on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAchieveGroupID;

    public static IMatcher<WorldEntity> WorldAchieveGroupID {
        get {
            if (_matcherWorldAchieveGroupID == null) {
                // As in every getter here, the name table attached next is the whole
                // componentNames array from the lookup, not only the name for this index.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAchieveGroupID);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAchieveGroupID = matcher;
            }

            return _matcherWorldAchieveGroupID;
        }
    }

    /// <summary>
    /// Cache for the WorldAchieveLastRewardNo matcher. It is filled on first read and returned
    /// unchanged afterwards.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAchieveLastRewardNo;

    public static IMatcher<WorldEntity> WorldAchieveLastRewardNo {
        get {
            if (_matcherWorldAchieveLastRewardNo == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAchieveLastRewardNo);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAchieveLastRewardNo = matcher;
            }

            return _matcherWorldAchieveLastRewardNo;
        }
    }

    /// <summary>
    /// Matcher for the listener component paired by name with WorldAchieveLastRewardNo. It matches
    /// on the listener index alone.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAchieveLastRewardNoListener;

    public static IMatcher<WorldEntity> WorldAchieveLastRewardNoListener {
        get {
            if (_matcherWorldAchieveLastRewardNoListener == null) {
                // Only WorldAchieveLastRewardNoListener is required. An entity that has
                // WorldAchieveLastRewardNo but not the listener component is not matched here.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAchieveLastRewardNoListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAchieveLastRewardNoListener = matcher;
            }

            return _matcherWorldAchieveLastRewardNoListener;
        }
    }

    /// <summary>
    /// Cache for the WorldActivity matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldActivity;

    public static IMatcher<WorldEntity> WorldActivity {
        get {
            if (_matcherWorldActivity == null) {
                // The single-index AllOf means one required component. There are no none-of or
                // any-of conditions, so no component's presence can exclude an entity.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldActivity);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldActivity = matcher;
            }

            return _matcherWorldActivity;
        }
    }

    /// <summary>
    /// Cache for the WorldActivityCount matcher. It is separate from WorldActivity, and an entity
    /// can match either one, both or neither.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldActivityCount;

    public static IMatcher<WorldEntity> WorldActivityCount {
        get {
            if (_matcherWorldActivityCount == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldActivityCount);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldActivityCount = matcher;
            }

            return _matcherWorldActivityCount;
        }
    }

    /// <summary>
    /// Cache for the WorldActivityKey matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldActivityKey;

    public static IMatcher<WorldEntity> WorldActivityKey {
        get {
            if (_matcherWorldActivityKey == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldActivityKey);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldActivityKey = matcher;
            }

            return _matcherWorldActivityKey;
        }
    }

    /// <summary>
    /// Cache for the WorldActivityReceive matcher. It is built on first read and reused.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldActivityReceive;

    public static IMatcher<WorldEntity> WorldActivityReceive {
        get {
            if (_matcherWorldActivityReceive == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldActivityReceive);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldActivityReceive = matcher;
            }

            return _matcherWorldActivityReceive;
        }
    }

    /// <summary>
    /// Cache for the matcher on the WorldAnyAccountPowerListener component, which is a separate
    /// index from WorldAccountPower and from the per-entity listener pattern used above.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyAccountPowerListener;

    public static IMatcher<WorldEntity> WorldAnyAccountPowerListener {
        get {
            if (_matcherWorldAnyAccountPowerListener == null) {
                // The match requires only WorldAnyAccountPowerListener. Entities that carry
                // WorldAccountPower are not selected by this matcher unless they also hold this
                // listener component.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyAccountPowerListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyAccountPowerListener = matcher;
            }

            return _matcherWorldAnyAccountPowerListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyActivityCountListener matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyActivityCountListener;

    public static IMatcher<WorldEntity> WorldAnyActivityCountListener {
        get {
            if (_matcherWorldAnyActivityCountListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyActivityCountListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyActivityCountListener = matcher;
            }

            return _matcherWorldAnyActivityCountListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyBattleStatusChangedEventListener matcher. It is independent of the
    /// WorldBattleStatusChangedEvent matcher further down.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyBattleStatusChangedEventListener;

    public static IMatcher<WorldEntity> WorldAnyBattleStatusChangedEventListener {
        get {
            if (_matcherWorldAnyBattleStatusChangedEventListener == null) {
                // The index is looked up on the first read only. Later reads return the stored
                // matcher without consulting WorldComponentsLookup again.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyBattleStatusChangedEventListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyBattleStatusChangedEventListener = matcher;
            }

            return _matcherWorldAnyBattleStatusChangedEventListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyBattleUnitActiveSkillUsedListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyBattleUnitActiveSkillUsedListener;

    public static IMatcher<WorldEntity> WorldAnyBattleUnitActiveSkillUsedListener {
        get {
            if (_matcherWorldAnyBattleUnitActiveSkillUsedListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyBattleUnitActiveSkillUsedListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyBattleUnitActiveSkillUsedListener = matcher;
            }

            return _matcherWorldAnyBattleUnitActiveSkillUsedListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyNightmareAnyNightmareListener matcher. The name is used exactly as the
    /// lookup field spells it.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyNightmareAnyNightmareListener;

    public static IMatcher<WorldEntity> WorldAnyNightmareAnyNightmareListener {
        get {
            if (_matcherWorldAnyNightmareAnyNightmareListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyNightmareAnyNightmareListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyNightmareAnyNightmareListener = matcher;
            }

            return _matcherWorldAnyNightmareAnyNightmareListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyUnitMapIdListener matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyUnitMapIdListener;

    public static IMatcher<WorldEntity> WorldAnyUnitMapIdListener {
        get {
            if (_matcherWorldAnyUnitMapIdListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyUnitMapIdListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyUnitMapIdListener = matcher;
            }

            return _matcherWorldAnyUnitMapIdListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyUnitWillBeDestroyedListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyUnitWillBeDestroyedListener;

    public static IMatcher<WorldEntity> WorldAnyUnitWillBeDestroyedListener {
        get {
            if (_matcherWorldAnyUnitWillBeDestroyedListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyUnitWillBeDestroyedListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyUnitWillBeDestroyedListener = matcher;
            }

            return _matcherWorldAnyUnitWillBeDestroyedListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyVaultUnitForERPsListener matcher. It is built on first read and
    /// reused.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyVaultUnitForERPsListener;

    public static IMatcher<WorldEntity> WorldAnyVaultUnitForERPsListener {
        get {
            if (_matcherWorldAnyVaultUnitForERPsListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyVaultUnitForERPsListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyVaultUnitForERPsListener = matcher;
            }

            return _matcherWorldAnyVaultUnitForERPsListener;
        }
    }

    /// <summary>
    /// Cache for the WorldAnyVaultValueListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldAnyVaultValueListener;

    public static IMatcher<WorldEntity> WorldAnyVaultValueListener {
        get {
            if (_matcherWorldAnyVaultValueListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldAnyVaultValueListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldAnyVaultValueListener = matcher;
            }

            return _matcherWorldAnyVaultValueListener;
        }
    }

    /// <summary>
    /// Cache for the WorldArenaArenaRank matcher. The doubled word is part of the lookup field name
    /// and is kept as written.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArenaArenaRank;

    public static IMatcher<WorldEntity> WorldArenaArenaRank {
        get {
            if (_matcherWorldArenaArenaRank == null) {
                // WorldArenaArenaRank is the only required component.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArenaArenaRank);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArenaArenaRank = matcher;
            }

            return _matcherWorldArenaArenaRank;
        }
    }

    /// <summary>
    /// Cache for the WorldArenaLastMatchTime matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArenaLastMatchTime;

    public static IMatcher<WorldEntity> WorldArenaLastMatchTime {
        get {
            if (_matcherWorldArenaLastMatchTime == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArenaLastMatchTime);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArenaLastMatchTime = matcher;
            }

            return _matcherWorldArenaLastMatchTime;
        }
    }

    /// <summary>
    /// Matcher for the listener component paired by name with WorldArenaLastMatchTime. It is cached
    /// separately from the value matcher above.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArenaLastMatchTimeListener;

    public static IMatcher<WorldEntity> WorldArenaLastMatchTimeListener {
        get {
            if (_matcherWorldArenaLastMatchTimeListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArenaLastMatchTimeListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArenaLastMatchTimeListener = matcher;
            }

            return _matcherWorldArenaLastMatchTimeListener;
        }
    }

    /// <summary>
    /// Cache for the WorldArmoryAnyColdGearIDListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArmoryAnyColdGearIDListener;

    public static IMatcher<WorldEntity> WorldArmoryAnyColdGearIDListener {
        get {
            if (_matcherWorldArmoryAnyColdGearIDListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArmoryAnyColdGearIDListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArmoryAnyColdGearIDListener = matcher;
            }

            return _matcherWorldArmoryAnyColdGearIDListener;
        }
    }

    /// <summary>
    /// Cache for the WorldArmoryColdGearCount matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArmoryColdGearCount;

    public static IMatcher<WorldEntity> WorldArmoryColdGearCount {
        get {
            if (_matcherWorldArmoryColdGearCount == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArmoryColdGearCount);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArmoryColdGearCount = matcher;
            }

            return _matcherWorldArmoryColdGearCount;
        }
    }

    /// <summary>
    /// Cache for the listener matcher paired by name with WorldArmoryColdGearCount.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArmoryColdGearCountListener;

    public static IMatcher<WorldEntity> WorldArmoryColdGearCountListener {
        get {
            if (_matcherWorldArmoryColdGearCountListener == null) {
                // The listener index alone decides the match. Holding WorldArmoryColdGearCount is
                // neither needed nor sufficient.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArmoryColdGearCountListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArmoryColdGearCountListener = matcher;
            }

            return _matcherWorldArmoryColdGearCountListener;
        }
    }

    /// <summary>
    /// Cache for the WorldArmoryColdGearID matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArmoryColdGearID;

    public static IMatcher<WorldEntity> WorldArmoryColdGearID {
        get {
            if (_matcherWorldArmoryColdGearID == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArmoryColdGearID);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArmoryColdGearID = matcher;
            }

            return _matcherWorldArmoryColdGearID;
        }
    }

    /// <summary>
    /// Cache for the WorldArmoryColdGearIDObj matcher. It uses a different lookup index from
    /// WorldArmoryColdGearID, so the two matchers select different sets of entities.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldArmoryColdGearIDObj;

    public static IMatcher<WorldEntity> WorldArmoryColdGearIDObj {
        get {
            if (_matcherWorldArmoryColdGearIDObj == null) {
                // The field used is WorldArmoryColdGearIDObj. Referring to WorldArmoryColdGearID
                // here would silently make this matcher identical in effect to the one above.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldArmoryColdGearIDObj);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldArmoryColdGearIDObj = matcher;
            }

            return _matcherWorldArmoryColdGearIDObj;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeAlertOn matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeAlertOn;

    public static IMatcher<WorldEntity> WorldBadgeAlertOn {
        get {
            if (_matcherWorldBadgeAlertOn == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeAlertOn);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeAlertOn = matcher;
            }

            return _matcherWorldBadgeAlertOn;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeAnyAlertOnListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeAnyAlertOnListener;

    public static IMatcher<WorldEntity> WorldBadgeAnyAlertOnListener {
        get {
            if (_matcherWorldBadgeAnyAlertOnListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeAnyAlertOnListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeAnyAlertOnListener = matcher;
            }

            return _matcherWorldBadgeAnyAlertOnListener;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeAnyContDeferListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeAnyContDeferListener;

    public static IMatcher<WorldEntity> WorldBadgeAnyContDeferListener {
        get {
            if (_matcherWorldBadgeAnyContDeferListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeAnyContDeferListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeAnyContDeferListener = matcher;
            }

            return _matcherWorldBadgeAnyContDeferListener;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeAnyContDirtyListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeAnyContDirtyListener;

    public static IMatcher<WorldEntity> WorldBadgeAnyContDirtyListener {
        get {
            if (_matcherWorldBadgeAnyContDirtyListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeAnyContDirtyListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeAnyContDirtyListener = matcher;
            }

            return _matcherWorldBadgeAnyContDirtyListener;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeAnyContNumListener matcher. It is built on first read and reused.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeAnyContNumListener;

    public static IMatcher<WorldEntity> WorldBadgeAnyContNumListener {
        get {
            if (_matcherWorldBadgeAnyContNumListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeAnyContNumListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeAnyContNumListener = matcher;
            }

            return _matcherWorldBadgeAnyContNumListener;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeContDefer matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeContDefer;

    public static IMatcher<WorldEntity> WorldBadgeContDefer {
        get {
            if (_matcherWorldBadgeContDefer == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeContDefer);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeContDefer = matcher;
            }

            return _matcherWorldBadgeContDefer;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeContDirty matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeContDirty;

    public static IMatcher<WorldEntity> WorldBadgeContDirty {
        get {
            if (_matcherWorldBadgeContDirty == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeContDirty);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeContDirty = matcher;
            }

            return _matcherWorldBadgeContDirty;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeContNum matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeContNum;

    public static IMatcher<WorldEntity> WorldBadgeContNum {
        get {
            if (_matcherWorldBadgeContNum == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeContNum);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeContNum = matcher;
            }

            return _matcherWorldBadgeContNum;
        }
    }

    /// <summary>
    /// Cache for the WorldBadgeTargetID matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBadgeTargetID;

    public static IMatcher<WorldEntity> WorldBadgeTargetID {
        get {
            if (_matcherWorldBadgeTargetID == null) {
                // The single required index is WorldBadgeTargetID. None of the other badge
                // components affect whether an entity matches.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBadgeTargetID);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBadgeTargetID = matcher;
            }

            return _matcherWorldBadgeTargetID;
        }
    }

    /// <summary>
    /// Cache for the WorldBattleStatusChangedEvent matcher. The listener counterpart appears
    /// earlier as WorldAnyBattleStatusChangedEventListener.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBattleStatusChangedEvent;

    public static IMatcher<WorldEntity> WorldBattleStatusChangedEvent {
        get {
            if (_matcherWorldBattleStatusChangedEvent == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBattleStatusChangedEvent);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBattleStatusChangedEvent = matcher;
            }

            return _matcherWorldBattleStatusChangedEvent;
        }
    }

    /// <summary>
    /// Cache for the WorldBattleUnitActiveSkillUsed matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldBattleUnitActiveSkillUsed;

    public static IMatcher<WorldEntity> WorldBattleUnitActiveSkillUsed {
        get {
            if (_matcherWorldBattleUnitActiveSkillUsed == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldBattleUnitActiveSkillUsed);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldBattleUnitActiveSkillUsed = matcher;
            }

            return _matcherWorldBattleUnitActiveSkillUsed;
        }
    }

    /// <summary>
    /// Cache for the WorldChatAnyGuidListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldChatAnyGuidListener;

    public static IMatcher<WorldEntity> WorldChatAnyGuidListener {
        get {
            if (_matcherWorldChatAnyGuidListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldChatAnyGuidListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldChatAnyGuidListener = matcher;
            }

            return _matcherWorldChatAnyGuidListener;
        }
    }

    /// <summary>
    /// Cache for the WorldChatGuid matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldChatGuid;

    public static IMatcher<WorldEntity> WorldChatGuid {
        get {
            if (_matcherWorldChatGuid == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldChatGuid);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldChatGuid = matcher;
            }

            return _matcherWorldChatGuid;
        }
    }

    /// <summary>
    /// Cache for the WorldChatMessage matcher. It is separate from WorldChatGuid, so an entity with
    /// only one of the two components matches only that one matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldChatMessage;

    public static IMatcher<WorldEntity> WorldChatMessage {
        get {
            if (_matcherWorldChatMessage == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldChatMessage);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldChatMessage = matcher;
            }

            return _matcherWorldChatMessage;
        }
    }

    /// <summary>
    /// Cache for the WorldColBookAnyUnitOpenRewardListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldColBookAnyUnitOpenRewardListener;

    public static IMatcher<WorldEntity> WorldColBookAnyUnitOpenRewardListener {
        get {
            if (_matcherWorldColBookAnyUnitOpenRewardListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldColBookAnyUnitOpenRewardListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldColBookAnyUnitOpenRewardListener = matcher;
            }

            return _matcherWorldColBookAnyUnitOpenRewardListener;
        }
    }

    /// <summary>
    /// Cache for the WorldColBookUnitOpenReward matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldColBookUnitOpenReward;

    public static IMatcher<WorldEntity> WorldColBookUnitOpenReward {
        get {
            if (_matcherWorldColBookUnitOpenReward == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldColBookUnitOpenReward);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldColBookUnitOpenReward = matcher;
            }

            return _matcherWorldColBookUnitOpenReward;
        }
    }

    /// <summary>
    /// Cache for the WorldConfLocked matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConfLocked;

    public static IMatcher<WorldEntity> WorldConfLocked {
        get {
            if (_matcherWorldConfLocked == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConfLocked);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConfLocked = matcher;
            }

            return _matcherWorldConfLocked;
        }
    }

    /// <summary>
    /// Cache for the listener matcher paired by name with WorldConfLocked.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConfLockedListener;

    public static IMatcher<WorldEntity> WorldConfLockedListener {
        get {
            if (_matcherWorldConfLockedListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConfLockedListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConfLockedListener = matcher;
            }

            return _matcherWorldConfLockedListener;
        }
    }

    /// <summary>
    /// Cache for the WorldConfNewAdded matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConfNewAdded;

    public static IMatcher<WorldEntity> WorldConfNewAdded {
        get {
            if (_matcherWorldConfNewAdded == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConfNewAdded);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConfNewAdded = matcher;
            }

            return _matcherWorldConfNewAdded;
        }
    }

    /// <summary>
    /// Cache for the listener matcher paired by name with WorldConfNewAdded. It matches on the
    /// listener index only.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConfNewAddedListener;

    public static IMatcher<WorldEntity> WorldConfNewAddedListener {
        get {
            if (_matcherWorldConfNewAddedListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConfNewAddedListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConfNewAddedListener = matcher;
            }

            return _matcherWorldConfNewAddedListener;
        }
    }

    /// <summary>
    /// Cache for the WorldConnTimeNetPend matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConnTimeNetPend;

    public static IMatcher<WorldEntity> WorldConnTimeNetPend {
        get {
            if (_matcherWorldConnTimeNetPend == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConnTimeNetPend);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConnTimeNetPend = matcher;
            }

            return _matcherWorldConnTimeNetPend;
        }
    }

    /// <summary>
    /// Cache for the WorldConnTimeNow matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConnTimeNow;

    public static IMatcher<WorldEntity> WorldConnTimeNow {
        get {
            if (_matcherWorldConnTimeNow == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConnTimeNow);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConnTimeNow = matcher;
            }

            return _matcherWorldConnTimeNow;
        }
    }

    /// <summary>
    /// Cache for the WorldConnTimeToAdd matcher. The three WorldConnTime matchers each require a
    /// different single component and do not combine.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConnTimeToAdd;

    public static IMatcher<WorldEntity> WorldConnTimeToAdd {
        get {
            if (_matcherWorldConnTimeToAdd == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConnTimeToAdd);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConnTimeToAdd = matcher;
            }

            return _matcherWorldConnTimeToAdd;
        }
    }

    /// <summary>
    /// Cache for the WorldConsumableAnyValueUpdatedListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConsumableAnyValueUpdatedListener;

    public static IMatcher<WorldEntity> WorldConsumableAnyValueUpdatedListener {
        get {
            if (_matcherWorldConsumableAnyValueUpdatedListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConsumableAnyValueUpdatedListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConsumableAnyValueUpdatedListener = matcher;
            }

            return _matcherWorldConsumableAnyValueUpdatedListener;
        }
    }

    /// <summary>
    /// Cache for the WorldConsumableUpdateTarget matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConsumableUpdateTarget;

    public static IMatcher<WorldEntity> WorldConsumableUpdateTarget {
        get {
            if (_matcherWorldConsumableUpdateTarget == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConsumableUpdateTarget);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConsumableUpdateTarget = matcher;
            }

            return _matcherWorldConsumableUpdateTarget;
        }
    }

    /// <summary>
    /// Cache for the WorldConsumableValueUpdated matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldConsumableValueUpdated;

    public static IMatcher<WorldEntity> WorldConsumableValueUpdated {
        get {
            if (_matcherWorldConsumableValueUpdated == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldConsumableValueUpdated);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldConsumableValueUpdated = matcher;
            }

            return _matcherWorldConsumableValueUpdated;
        }
    }

    /// <summary>
    /// Cache for the WorldContOpenAnyAsmtMisCntListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldContOpenAnyAsmtMisCntListener;

    public static IMatcher<WorldEntity> WorldContOpenAnyAsmtMisCntListener {
        get {
            if (_matcherWorldContOpenAnyAsmtMisCntListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldContOpenAnyAsmtMisCntListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAnyAsmtMisCntListener = matcher;
            }

            return _matcherWorldContOpenAnyAsmtMisCntListener;
        }
    }

    /// <summary>
    /// Cache for the WorldContOpenAnyPlayCountListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldContOpenAnyPlayCountListener;

    public static IMatcher<WorldEntity> WorldContOpenAnyPlayCountListener {
        get {
            if (_matcherWorldContOpenAnyPlayCountListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldContOpenAnyPlayCountListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAnyPlayCountListener = matcher;
            }

            return _matcherWorldContOpenAnyPlayCountListener;
        }
    }

    /// <summary>
    /// Cache for the WorldContOpenAnyQuestPointListener matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldContOpenAnyQuestPointListener;

    public static IMatcher<WorldEntity> WorldContOpenAnyQuestPointListener {
        get {
            if (_matcherWorldContOpenAnyQuestPointListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldContOpenAnyQuestPointListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAnyQuestPointListener = matcher;
            }

            return _matcherWorldContOpenAnyQuestPointListener;
        }
    }

    /// <summary>
    /// Cache for the WorldContOpenAnyQuestTabListener matcher. It is built on first read.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldContOpenAnyQuestTabListener;

    public static IMatcher<WorldEntity> WorldContOpenAnyQuestTabListener {
        get {
            if (_matcherWorldContOpenAnyQuestTabListener == null) {
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldContOpenAnyQuestTabListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAnyQuestTabListener = matcher;
            }

            return _matcherWorldContOpenAnyQuestTabListener;
        }
    }

    /// <summary>
    /// Cache for the WorldContOpenAsmtCount matcher.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldContOpenAsmtCount;

    public static IMatcher<WorldEntity> WorldContOpenAsmtCount {
        get {
            if (_matcherWorldContOpenAsmtCount == null) {
                // WorldContOpenAsmtCount is the one required component. The matcher's name table
                // is attached on the next line before the matcher is cached.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldContOpenAsmtCount);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAsmtCount = matcher;
            }

            return _matcherWorldContOpenAsmtCount;
        }
    }

    /// <summary>
    /// Cache for the listener matcher paired by name with WorldContOpenAsmtCount. It is null until
    /// first read and reused afterwards.
    /// </summary>
    static IMatcher<WorldEntity> _matcherWorldContOpenAsmtCountListener;

    public static IMatcher<WorldEntity> WorldContOpenAsmtCountListener {
        get {
            if (_matcherWorldContOpenAsmtCountListener == null) {
                // Only WorldContOpenAsmtCountListener is required, so an entity carrying just
                // WorldContOpenAsmtCount is not matched here.
                var matcher = (Matcher<WorldEntity>)Matcher<WorldEntity>.AllOf(WorldComponentsLookup.WorldContOpenAsmtCountListener);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldContOpenAsmtCountListener = matcher;
            }

            // It returns the same instance on every call after the first, so callers comparing
            // matchers by reference get equal results.
            return _matcherWorldContOpenAsmtCountListener;
        }
    }
}
