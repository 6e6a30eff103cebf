public sealed partial class WorldMatcher {

    /// <summary>
    /// Backing cache for WorldEventMgrIAREvent. It stays null until the property is first read, and
    /// from then on holds the one instance that every later read returns, so callers get the same
    /// object instead of a freshly built matcher each time.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrIAREvent;

    /// <summary>
    /// Matches any WorldEntity that has component index 63, whatever else it carries, because AllOf
    /// with a single index puts no limit on the other components. For example, an entity holding
    /// both 63 and 64 satisfies this matcher and WorldEventMgrIAREventEventID at once, while an
    /// entity holding only 64 satisfies just the latter.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrIAREvent {
        get {
            // The null test makes construction lazy. The first read builds and stores the matcher,
            // and later reads skip straight to the return. The getter never clears the field, so
            // the index fixed below stays in force for as long as the field holds its value.
            if (_matcherWorldEventMgrIAREvent == null) {
                // AllOf is typed to return the matcher interface, so the result is cast to the
                // concrete Entitas Matcher to reach its componentNames field. The literal 63 must
                // equal this component's slot in WorldComponentsLookup; if that table's order
                // changed, the hard-coded number would silently select a different component.
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(63);
                // Attaching the shared name table lets the matcher describe itself with component
                // names instead of bare indices when it is turned into text. It has no effect on
                // which entities match, so leaving it out would change only diagnostics, not
                // filtering.
                matcher.componentNames = WorldComponentsLookup.componentNames;
                // The field is assigned only after componentNames is set, so a reader that finds
                // the field non-null receives a matcher whose names are already attached.
                _matcherWorldEventMgrIAREvent = matcher;
            }

            // On the first read this returns the matcher just built; on every later read it
            // returns the stored one without touching AllOf again.
            return _matcherWorldEventMgrIAREvent;
        }
    }

    /// <summary>
    /// Cache for the index-64 matcher, filled on first read in the same way as the field above.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrIAREventEventID;

    /// <summary>
    /// Selects entities carrying component 64, the slot right after WorldEventMgrIAREvent. Adjacent
    /// indices do not link the two matchers: each tests its own slot, and nothing here requires an
    /// entity with 64 to also have 63.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrIAREventEventID {
        get {
            if (_matcherWorldEventMgrIAREventEventID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(64);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrIAREventEventID = matcher;
            }

            return _matcherWorldEventMgrIAREventEventID;
        }
    }

    /// <summary>
    /// Cache for the matcher on index 65, which closes the run 63, 64, 65 used by the three
    /// IAREvent matchers.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrIAREventToday;

    /// <summary>
    /// Tests index 65 alone. A query needing both the Today and EventID components together would
    /// need a separate AllOf listing 64 and 65, since each matcher in this block checks a single
    /// slot.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrIAREventToday {
        get {
            if (_matcherWorldEventMgrIAREventToday == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(65);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrIAREventToday = matcher;
            }

            return _matcherWorldEventMgrIAREventToday;
        }
    }

    /// <summary>
    /// Cache for the first of the LoginEvent matchers. The three LoginEvent properties use indices
    /// 66, 67 and 68, continuing straight on from the IAREvent run.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrLoginEvent;

    /// <summary>
    /// Matches entities with component 66. It mirrors WorldEventMgrIAREvent but on a different
    /// slot, so an entity tagged for one event kind is not picked up by the other's matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrLoginEvent {
        get {
            if (_matcherWorldEventMgrLoginEvent == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(66);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrLoginEvent = matcher;
            }

            return _matcherWorldEventMgrLoginEvent;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrLoginEventEventID;

    /// <summary>
    /// Index 67 selects the EventID component of the LoginEvent group. Reading this property does
    /// not create WorldEventMgrLoginEvent; each cache fills only when its own property is read.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrLoginEventEventID {
        get {
            if (_matcherWorldEventMgrLoginEventEventID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(67);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrLoginEventEventID = matcher;
            }

            return _matcherWorldEventMgrLoginEventEventID;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrLoginEventToday;

    /// <summary>
    /// Index 68 is the last of the LoginEvent run. An entity holding 66, 67 and 68 matches all
    /// three LoginEvent matchers individually.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventMgrLoginEventToday {
        get {
            if (_matcherWorldEventMgrLoginEventToday == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(68);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventMgrLoginEventToday = matcher;
            }

            return _matcherWorldEventMgrLoginEventToday;
        }
    }

    /// <summary>
    /// Cache for the index-51 matcher. This index is far below the surrounding 63–69 run.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventOpenLoadingWindow;

    /// <summary>
    /// The properties in this block are ordered by name, not by index: this one sits between 68 and
    /// 69 yet uses 51. A maintainer therefore cannot infer a matcher's index from its position and
    /// must read the literal in AllOf.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldEventOpenLoadingWindow {
        get {
            if (_matcherWorldEventOpenLoadingWindow == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(51);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldEventOpenLoadingWindow = matcher;
            }

            return _matcherWorldEventOpenLoadingWindow;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldFinishedTutorialIDSet;

    /// <summary>
    /// Uses index 69, which follows the LoginEvent run numerically even though an unrelated matcher
    /// appears between them in the text.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldFinishedTutorialIDSet {
        get {
            if (_matcherWorldFinishedTutorialIDSet == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(69);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldFinishedTutorialIDSet = matcher;
            }

            return _matcherWorldFinishedTutorialIDSet;
        }
    }

    /// <summary>
    /// Cache for the index-71 matcher of the Friend group. That group's data components occupy 70
    /// to 73.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFrPoint;

    /// <summary>
    /// Selects component 71. In name order it comes first among the Friend matchers, but
    /// WorldFriendFriend below holds the lowest index of the group, 70.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldFriendFrPoint {
        get {
            if (_matcherWorldFriendFrPoint == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(71);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldFriendFrPoint = matcher;
            }

            return _matcherWorldFriendFrPoint;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFrReco;

    /// <summary>
    /// Index 72. Like every matcher here, it reports only whether the component is present; reading
    /// the component's value is a separate step on the entity itself.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldFriendFrReco {
        get {
            if (_matcherWorldFriendFrReco == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(72);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldFriendFrReco = matcher;
            }

            return _matcherWorldFriendFrReco;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFriend;

    /// <summary>
    /// Appears after WorldFriendFrReco yet uses 70, one below WorldFriendFrPoint. This again shows
    /// that file order and index order differ.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldFriendFriend {
        get {
            if (_matcherWorldFriendFriend == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(70);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldFriendFriend = matcher;
            }

            return _matcherWorldFriendFriend;
        }
    }

    /// <summary>
    /// Cache for the first listener matcher in the file. The Listener properties here use indices
    /// 387 to 408, well past the 51–99 range of the data components.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFriendListener;

    /// <summary>
    /// Matches component 387, which is a separate slot from WorldFriendFriend's 70. An entity
    /// holding only 70 is not matched here, and an entity holding only 387 is not matched by
    /// WorldFriendFriend; selecting entities with both needs an AllOf over both indices.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldFriendFriendListener {
        get {
            if (_matcherWorldFriendFriendListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(387);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldFriendFriendListener = matcher;
            }

            return _matcherWorldFriendFriendListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendUIDKey;

    /// <summary>
    /// Index 73 is the last of the Friend data indices. Indices 74 and 75 go to the Gacha matchers
    /// further down, so the GD matchers that follow in the text skip to 76.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldFriendUIDKey {
        get {
            if (_matcherWorldFriendUIDKey == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(73);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldFriendUIDKey = matcher;
            }

            return _matcherWorldFriendUIDKey;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGDGear;

    /// <summary>
    /// Selects component 76, the first of the GD run 76, 77, 78. The index jumps past 74 and 75,
    /// which belong to Gacha matchers placed later in the file.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGDGear {
        get {
            if (_matcherWorldGDGear == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(76);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGDGear = matcher;
            }

            return _matcherWorldGDGear;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGDRelic;

    /// <summary>
    /// Index 77, the middle of the GD run, matched on its own with no dependence on 76 or 78.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGDRelic {
        get {
            if (_matcherWorldGDRelic == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(77);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGDRelic = matcher;
            }

            return _matcherWorldGDRelic;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGDUnit;

    /// <summary>
    /// Index 78 ends the GD run. The next data index, 79, is used by WorldGearGuid.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGDUnit {
        get {
            if (_matcherWorldGDUnit == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(78);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGDUnit = matcher;
            }

            return _matcherWorldGDUnit;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGDUnitListener;

    /// <summary>
    /// Listener slot 390 pairs by name with WorldGDUnit's 78. As with every listener here, the two
    /// indices are tested independently.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGDUnitListener {
        get {
            if (_matcherWorldGDUnitListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(390);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGDUnitListener = matcher;
            }

            return _matcherWorldGDUnitListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaAnyPickupListener;

    /// <summary>
    /// Index 388 sits between the Friend listener 387 and the GD listener 390, even though this
    /// property appears after both in the file.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGachaAnyPickupListener {
        get {
            if (_matcherWorldGachaAnyPickupListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(388);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGachaAnyPickupListener = matcher;
            }

            return _matcherWorldGachaAnyPickupListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaAnyRegionOpenListener;

    /// <summary>
    /// Index 389 completes the pair of Gacha Any-listeners, 388 and 389, matched one slot each.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGachaAnyRegionOpenListener {
        get {
            if (_matcherWorldGachaAnyRegionOpenListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(389);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGachaAnyRegionOpenListener = matcher;
            }

            return _matcherWorldGachaAnyRegionOpenListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaPickup;

    /// <summary>
    /// Selects component 74, the first Gacha data index. It is numerically lower than the GD
    /// matchers above it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGachaPickup {
        get {
            if (_matcherWorldGachaPickup == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(74);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGachaPickup = matcher;
            }

            return _matcherWorldGachaPickup;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaRegionOpen;

    /// <summary>
    /// Index 75. An entity carrying both 74 and 75 is returned by this matcher and by
    /// WorldGachaPickup alike.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGachaRegionOpen {
        get {
            if (_matcherWorldGachaRegionOpen == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(75);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGachaRegionOpen = matcher;
            }

            return _matcherWorldGachaRegionOpen;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearAnyGuidListener;

    /// <summary>
    /// Opens the Gear Any-listener run 391, 392, 393. These are not contiguous with the other Gear
    /// listeners, 394 to 396.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearAnyGuidListener {
        get {
            if (_matcherWorldGearAnyGuidListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(391);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearAnyGuidListener = matcher;
            }

            return _matcherWorldGearAnyGuidListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearAnyMCItemIDListener;

    /// <summary>
    /// Index 392, which is distinct from WorldGearMCItemIDListener's 394. Because each matcher
    /// tests one slot, an entity with 392 alone is matched here but not by the 394 matcher, and the
    /// reverse also holds.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearAnyMCItemIDListener {
        get {
            if (_matcherWorldGearAnyMCItemIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(392);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearAnyMCItemIDListener = matcher;
            }

            return _matcherWorldGearAnyMCItemIDListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearAnyUpgradeListener;

    /// <summary>
    /// Index 393, the Any-listener counterpart by name to WorldGearUpgradeListener on 396; the two
    /// never share a slot.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearAnyUpgradeListener {
        get {
            if (_matcherWorldGearAnyUpgradeListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(393);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearAnyUpgradeListener = matcher;
            }

            return _matcherWorldGearAnyUpgradeListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearGuid;

    /// <summary>
    /// Data index 79, the first of the Gear data run 79 to 83.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearGuid {
        get {
            if (_matcherWorldGearGuid == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(79);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearGuid = matcher;
            }

            return _matcherWorldGearGuid;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearMCItemID;

    /// <summary>
    /// Index 80. By name it relates to two listener matchers, on 392 and 394, but matching here
    /// depends only on slot 80.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearMCItemID {
        get {
            if (_matcherWorldGearMCItemID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(80);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearMCItemID = matcher;
            }

            return _matcherWorldGearMCItemID;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearMCItemIDListener;

    /// <summary>
    /// Listener index 394 comes right after the Any-listener run, so Gear listeners occupy 391 to
    /// 396 in total.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearMCItemIDListener {
        get {
            if (_matcherWorldGearMCItemIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(394);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearMCItemIDListener = matcher;
            }

            return _matcherWorldGearMCItemIDListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearPoint;

    /// <summary>
    /// Index 81. This data matcher and WorldGearPointListener on 395 are the only pair in the Gear
    /// group without an Any-prefixed counterpart among these properties.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearPoint {
        get {
            if (_matcherWorldGearPoint == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(81);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearPoint = matcher;
            }

            return _matcherWorldGearPoint;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearPointListener;

    /// <summary>
    /// Index 395, one of the Gear listener slots. Selecting entities that hold both this listener
    /// and the point data needs an AllOf over 81 and 395.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearPointListener {
        get {
            if (_matcherWorldGearPointListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(395);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearPointListener = matcher;
            }

            return _matcherWorldGearPointListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearUnitGuid;

    /// <summary>
    /// Index 82. It has no listener matcher among these properties.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearUnitGuid {
        get {
            if (_matcherWorldGearUnitGuid == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(82);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearUnitGuid = matcher;
            }

            return _matcherWorldGearUnitGuid;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearUpgrade;

    /// <summary>
    /// Index 83 closes the Gear data run. Its name is shared with two listener matchers, on 393 and
    /// 396.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearUpgrade {
        get {
            if (_matcherWorldGearUpgrade == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(83);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearUpgrade = matcher;
            }

            return _matcherWorldGearUpgrade;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldGearUpgradeListener;

    /// <summary>
    /// Index 396 is the last Gear listener. The next listener index, 397, belongs to the Hero
    /// group.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldGearUpgradeListener {
        get {
            if (_matcherWorldGearUpgradeListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(396);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldGearUpgradeListener = matcher;
            }

            return _matcherWorldGearUpgradeListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHelpMats;

    /// <summary>
    /// Help matchers use the contiguous run 84, 85, 86. This one takes the first slot.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHelpMats {
        get {
            if (_matcherWorldHelpMats == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(84);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHelpMats = matcher;
            }

            return _matcherWorldHelpMats;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHelpStonger;

    /// <summary>
    /// Index 85. The name is used exactly as spelled, since the property and its cache field must
    /// stay identical for callers to reach them.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHelpStonger {
        get {
            if (_matcherWorldHelpStonger == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(85);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHelpStonger = matcher;
            }

            return _matcherWorldHelpStonger;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHelpTeam;

    /// <summary>
    /// Index 86 ends the Help run; the Hero matchers resume at 87.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHelpTeam {
        get {
            if (_matcherWorldHelpTeam == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(86);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHelpTeam = matcher;
            }

            return _matcherWorldHelpTeam;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroAnySlotExpandCountListener;

    /// <summary>
    /// Opens the Hero listener run that starts at 397. The Hero listeners here use 397 to 408,
    /// except that the GrowthAny and RecordAny listeners interleave with the Shop ones by name.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroAnySlotExpandCountListener {
        get {
            if (_matcherWorldHeroAnySlotExpandCountListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(397);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroAnySlotExpandCountListener = matcher;
            }

            return _matcherWorldHeroAnySlotExpandCountListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroAnyStateBoolValueListener;

    /// <summary>
    /// Index 398. This matches on the listener slot alone, so it says nothing about whether any
    /// data component is present.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroAnyStateBoolValueListener {
        get {
            if (_matcherWorldHeroAnyStateBoolValueListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(398);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroAnyStateBoolValueListener = matcher;
            }

            return _matcherWorldHeroAnyStateBoolValueListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroAnyStateIntValueListener;

    /// <summary>
    /// Index 399, adjacent to the Bool variant on 398. The two are separate slots and can be
    /// present on an entity independently.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroAnyStateIntValueListener {
        get {
            if (_matcherWorldHeroAnyStateIntValueListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(399);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroAnyStateIntValueListener = matcher;
            }

            return _matcherWorldHeroAnyStateIntValueListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroBuffAnySpeedModeListener;

    /// <summary>
    /// Index 400, whose data partner by name, WorldHeroBuffSpeedMode, uses 87.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroBuffAnySpeedModeListener {
        get {
            if (_matcherWorldHeroBuffAnySpeedModeListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(400);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroBuffAnySpeedModeListener = matcher;
            }

            return _matcherWorldHeroBuffAnySpeedModeListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroBuffSpeedMode;

    /// <summary>
    /// Data index 87, the first of the Hero data run that continues to 99.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroBuffSpeedMode {
        get {
            if (_matcherWorldHeroBuffSpeedMode == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(87);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroBuffSpeedMode = matcher;
            }

            return _matcherWorldHeroBuffSpeedMode;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGameBeginTime;

    /// <summary>
    /// Index 88. No listener matcher with a matching name appears among these properties.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGameBeginTime {
        get {
            if (_matcherWorldHeroGameBeginTime == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(88);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGameBeginTime = matcher;
            }

            return _matcherWorldHeroGameBeginTime;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyExpListener;

    /// <summary>
    /// Listener index 401 opens the run 401 to 404 for the Growth values. The matching data indices
    /// 89 to 92 follow the same order. For example, an entity with 89 and 401 is matched both by
    /// this property and by WorldHeroGrowthExp.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthAnyExpListener {
        get {
            if (_matcherWorldHeroGrowthAnyExpListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(401);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthAnyExpListener = matcher;
            }

            return _matcherWorldHeroGrowthAnyExpListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyExpStackedListener;

    /// <summary>
    /// Index 402 pairs by name with data index 90, so the pairing offset is the same 312 slots as
    /// 401 and 89.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthAnyExpStackedListener {
        get {
            if (_matcherWorldHeroGrowthAnyExpStackedListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(402);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthAnyExpStackedListener = matcher;
            }

            return _matcherWorldHeroGrowthAnyExpStackedListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyLevelListener;

    /// <summary>
    /// Index 403, whose data partner by name is 91 on WorldHeroGrowthLevel.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthAnyLevelListener {
        get {
            if (_matcherWorldHeroGrowthAnyLevelListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(403);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthAnyLevelListener = matcher;
            }

            return _matcherWorldHeroGrowthAnyLevelListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyUILevelListener;

    /// <summary>
    /// Index 404 closes the Growth listener run, paired by name with the data matcher on 92.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthAnyUILevelListener {
        get {
            if (_matcherWorldHeroGrowthAnyUILevelListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(404);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthAnyUILevelListener = matcher;
            }

            return _matcherWorldHeroGrowthAnyUILevelListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthExp;

    /// <summary>
    /// Data index 89 is the first of the four Growth data slots 89 to 92, listed in the same name
    /// order as their listeners above.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthExp {
        get {
            if (_matcherWorldHeroGrowthExp == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(89);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthExp = matcher;
            }

            return _matcherWorldHeroGrowthExp;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthExpStacked;

    /// <summary>
    /// Index 90. An entity with 90 but without 402 is returned here and not by the listener
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthExpStacked {
        get {
            if (_matcherWorldHeroGrowthExpStacked == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(90);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthExpStacked = matcher;
            }

            return _matcherWorldHeroGrowthExpStacked;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthLevel;

    /// <summary>
    /// Index 91. It tests presence only, so a level component holding any value, including zero,
    /// still counts as a match.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthLevel {
        get {
            if (_matcherWorldHeroGrowthLevel == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(91);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthLevel = matcher;
            }

            return _matcherWorldHeroGrowthLevel;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthUILevel;

    /// <summary>
    /// Index 92 ends the Growth data run.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroGrowthUILevel {
        get {
            if (_matcherWorldHeroGrowthUILevel == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(92);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroGrowthUILevel = matcher;
            }

            return _matcherWorldHeroGrowthUILevel;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroHighKey;

    /// <summary>
    /// Indices 93 and 94 are used by the two High matchers. This one takes 93.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroHighKey {
        get {
            if (_matcherWorldHeroHighKey == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(93);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroHighKey = matcher;
            }

            return _matcherWorldHeroHighKey;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroHighValue;

    /// <summary>
    /// Index 94, tested independently of 93. An entity may match one High matcher without the
    /// other.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroHighValue {
        get {
            if (_matcherWorldHeroHighValue == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(94);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroHighValue = matcher;
            }

            return _matcherWorldHeroHighValue;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroOTRTaken;

    /// <summary>
    /// Index 95 sits between the High pair and the Record run.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroOTRTaken {
        get {
            if (_matcherWorldHeroOTRTaken == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(95);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroOTRTaken = matcher;
            }

            return _matcherWorldHeroOTRTaken;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordAnyConnDayCountListener;

    /// <summary>
    /// Listener index 405 pairs by name with WorldHeroRecordConnDayCount on 96.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroRecordAnyConnDayCountListener {
        get {
            if (_matcherWorldHeroRecordAnyConnDayCountListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(405);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroRecordAnyConnDayCountListener = matcher;
            }

            return _matcherWorldHeroRecordAnyConnDayCountListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordAnyConnTimeListener;

    /// <summary>
    /// Index 406 pairs by name with WorldHeroRecordConnTime on 97.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroRecordAnyConnTimeListener {
        get {
            if (_matcherWorldHeroRecordAnyConnTimeListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(406);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroRecordAnyConnTimeListener = matcher;
            }

            return _matcherWorldHeroRecordAnyConnTimeListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordConnDayCount;

    /// <summary>
    /// Data index 96, the first of the two Record data slots.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroRecordConnDayCount {
        get {
            if (_matcherWorldHeroRecordConnDayCount == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(96);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroRecordConnDayCount = matcher;
            }

            return _matcherWorldHeroRecordConnDayCount;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordConnTime;

    /// <summary>
    /// Index 97. Its listener partner by name is on 406, and the two are tested separately.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroRecordConnTime {
        get {
            if (_matcherWorldHeroRecordConnTime == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(97);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroRecordConnTime = matcher;
            }

            return _matcherWorldHeroRecordConnTime;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAbyssWorldTaken;

    /// <summary>
    /// Index 98, the first of the two Shop data slots 98 and 99. Their listeners by name are on 407
    /// and 408.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroShopAbyssWorldTaken {
        get {
            if (_matcherWorldHeroShopAbyssWorldTaken == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(98);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroShopAbyssWorldTaken = matcher;
            }

            return _matcherWorldHeroShopAbyssWorldTaken;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAbyssWorldUnlock;

    /// <summary>
    /// Index 99 is the highest data index in this block. Any new data matcher placed after it would
    /// need its own slot confirmed in WorldComponentsLookup rather than assumed to be 100.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroShopAbyssWorldUnlock {
        get {
            if (_matcherWorldHeroShopAbyssWorldUnlock == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(99);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroShopAbyssWorldUnlock = matcher;
            }

            return _matcherWorldHeroShopAbyssWorldUnlock;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyAbyssWorldTakenListener;

    /// <summary>
    /// Listener index 407. Only entities carrying that exact slot match, whatever Shop data they
    /// hold.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroShopAnyAbyssWorldTakenListener {
        get {
            if (_matcherWorldHeroShopAnyAbyssWorldTakenListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(407);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroShopAnyAbyssWorldTakenListener = matcher;
            }

            return _matcherWorldHeroShopAnyAbyssWorldTakenListener;
        }
    }

    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyAbyssWorldUnlockListener;

    /// <summary>
    /// Index 408, the highest in this block, closes the listener run that began at 387.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldHeroShopAnyAbyssWorldUnlockListener {
        get {
            if (_matcherWorldHeroShopAnyAbyssWorldUnlockListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(408);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldHeroShopAnyAbyssWorldUnlockListener = matcher;
            }

            return _matcherWorldHeroShopAnyAbyssWorldUnlockListener;
        }
    }
}
