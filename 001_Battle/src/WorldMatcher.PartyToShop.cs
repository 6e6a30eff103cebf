public sealed partial class WorldMatcher {

    /// <summary>
    /// Returns a matcher that accepts any WorldEntity holding component index 187. The first get
    /// builds the matcher, and later gets return that same cached instance, so every caller
    /// receives one shared object instead of a new matcher each time.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPartyID {
        get {
            // A null cache means this matcher has not been built yet. Once the assignment below
            // runs, this getter never resets the field, so on a single thread the build runs only
            // on the first get.
            if (_matcherWorldPartyID == null) {
                // Matcher.AllOf returns an interface type, but componentNames belongs to the
                // concrete Matcher<WorldEntity>, so the cast is needed before the names can be
                // set. Passing the single index 187 means an entity matches only when that one
                // component is present, with no other conditions.
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(187);
                // The names array lets the matcher print readable component names instead of bare
                // indices; for example, index 187 is shown as componentNames[187]. The array's
                // order must agree with the indices used in this class, or a printed name would
                // belong to a different component.
                matcher.componentNames = WorldComponentsLookup.componentNames;
                // The matcher is stored only after its names are set, so any instance read back
                // from the cache already carries them.
                _matcherWorldPartyID = matcher;
            }

            // Entitas compares matchers by their index sets, so a freshly built matcher with the
            // same index would still select the same entities. The cache avoids rebuilding the
            // matcher and re-attaching its names on every call.
            return _matcherWorldPartyID;
        }
    }

    /// <summary>
    /// Matches entities holding component 188. It uses the same lazy build-and-cache as
    /// WorldPartyID but has its own cache field, so the two matchers never share an instance.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPartyInitState {
        get {
            if (_matcherWorldPartyInitState == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(188);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPartyInitState = matcher;
            }

            return _matcherWorldPartyInitState;
        }
    }

    /// <summary>
    /// Index 189 selects entities that have this one component. This getter always passes exactly
    /// one index, so a query that needs this component together with others must build a matcher
    /// with several indices elsewhere.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPartyRelicRegionSetAvailHash {
        get {
            if (_matcherWorldPartyRelicRegionSetAvailHash == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(189);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPartyRelicRegionSetAvailHash = matcher;
            }

            return _matcherWorldPartyRelicRegionSetAvailHash;
        }
    }

    /// <summary>
    /// Index 190 is the component that WorldPartyUnitEidsListener pairs with by name, while that
    /// listener uses 440. An entity can hold either one without the other, and each matcher checks
    /// only its own index.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPartyUnitEids {
        get {
            if (_matcherWorldPartyUnitEids == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(190);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPartyUnitEids = matcher;
            }

            return _matcherWorldPartyUnitEids;
        }
    }

    /// <summary>
    /// Listener matchers take their indices from a separate, higher block (440 to 458 here) than
    /// the other matchers (187 to 228). This one selects entities that hold listener component 440,
    /// so an entity holding only 190 is not matched.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPartyUnitEidsListener {
        get {
            if (_matcherWorldPartyUnitEidsListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(440);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPartyUnitEidsListener = matcher;
            }

            return _matcherWorldPartyUnitEidsListener;
        }
    }

    /// <summary>
    /// Index 441 also comes from the listener block. Despite "Any" in its name, the matcher tests
    /// one component per entity: an entity with 441 matches whether or not it also holds 194.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectAnyInstListener {
        get {
            if (_matcherWorldPassiveEffectAnyInstListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(441);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectAnyInstListener = matcher;
            }

            return _matcherWorldPassiveEffectAnyInstListener;
        }
    }

    /// <summary>
    /// Component 191 alone decides the match. Adding this component to an entity makes it start
    /// matching, and removing it makes the entity stop matching.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectData {
        get {
            if (_matcherWorldPassiveEffectData == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(191);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectData = matcher;
            }

            return _matcherWorldPassiveEffectData;
        }
    }

    /// <summary>
    /// Built lazily on the first get from index 192, then returned unchanged on every later call.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectEmbassyEffectKey {
        get {
            if (_matcherWorldPassiveEffectEmbassyEffectKey == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(192);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectEmbassyEffectKey = matcher;
            }

            return _matcherWorldPassiveEffectEmbassyEffectKey;
        }
    }

    /// <summary>
    /// Index 193 is used here. Because properties in this class are laid out by name, the indices
    /// only run upward inside a stretch like this one; the index itself decides what matches, not
    /// where the property sits.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectGearBasicStat {
        get {
            if (_matcherWorldPassiveEffectGearBasicStat == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(193);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectGearBasicStat = matcher;
            }

            return _matcherWorldPassiveEffectGearBasicStat;
        }
    }

    /// <summary>
    /// Component 194 is the one that WorldPassiveEffectAnyInstListener (441) pairs with by name.
    /// Only entities holding 194 itself satisfy this matcher.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectInst {
        get {
            if (_matcherWorldPassiveEffectInst == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(194);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectInst = matcher;
            }

            return _matcherWorldPassiveEffectInst;
        }
    }

    /// <summary>
    /// Index 195 is passed as the single all-of requirement, so the matcher accepts exactly the
    /// entities that have that component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectOpenedLv {
        get {
            if (_matcherWorldPassiveEffectOpenedLv == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(195);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectOpenedLv = matcher;
            }

            return _matcherWorldPassiveEffectOpenedLv;
        }
    }

    /// <summary>
    /// Matches entities with component 196. Like every getter in this class, it attaches
    /// WorldComponentsLookup.componentNames so the matcher can print names instead of indices.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectPartyInfo {
        get {
            if (_matcherWorldPassiveEffectPartyInfo == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(196);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectPartyInfo = matcher;
            }

            return _matcherWorldPassiveEffectPartyInfo;
        }
    }

    /// <summary>
    /// Component 197 is the last index in the passive-effect stretch. The Proxy matchers that
    /// follow continue with 198 for their non-listener components.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldPassiveEffectStatIndex {
        get {
            if (_matcherWorldPassiveEffectStatIndex == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(197);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldPassiveEffectStatIndex = matcher;
            }

            return _matcherWorldPassiveEffectStatIndex;
        }
    }

    /// <summary>
    /// Listener index 442 is used here, not the 198 of WorldProxyEarnValu. An entity is selected
    /// only by the listener component, never by the value component whose name it shares.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyAnyEarnValuListener {
        get {
            if (_matcherWorldProxyAnyEarnValuListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(442);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyAnyEarnValuListener = matcher;
            }

            return _matcherWorldProxyAnyEarnValuListener;
        }
    }

    /// <summary>
    /// Listener index 443 pairs by name with WorldProxyServerResp at 199. The two matchers are
    /// cached in separate fields and select different entity sets.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyAnyServerRespListener {
        get {
            if (_matcherWorldProxyAnyServerRespListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(443);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyAnyServerRespListener = matcher;
            }

            return _matcherWorldProxyAnyServerRespListener;
        }
    }

    /// <summary>
    /// Index 198 selects entities with this component. Reading the property repeatedly costs a null
    /// check only after the first build.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyEarnValu {
        get {
            if (_matcherWorldProxyEarnValu == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(198);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyEarnValu = matcher;
            }

            return _matcherWorldProxyEarnValu;
        }
    }

    /// <summary>
    /// Component 199 alone makes an entity match. Its listener counterpart,
    /// WorldProxyAnyServerRespListener, uses 443.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyServerResp {
        get {
            if (_matcherWorldProxyServerResp == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(199);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyServerResp = matcher;
            }

            return _matcherWorldProxyServerResp;
        }
    }

    /// <summary>
    /// Matches entities holding component 200. The cast and the name attachment happen once, inside
    /// the first get.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyUnitRemovedFromParty {
        get {
            if (_matcherWorldProxyUnitRemovedFromParty == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(200);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyUnitRemovedFromParty = matcher;
            }

            return _matcherWorldProxyUnitRemovedFromParty;
        }
    }

    /// <summary>
    /// Index 201 is passed to AllOf, so an entity with that component matches regardless of what
    /// other components it holds.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyUpdateAccountPower {
        get {
            if (_matcherWorldProxyUpdateAccountPower == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(201);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyUpdateAccountPower = matcher;
            }

            return _matcherWorldProxyUpdateAccountPower;
        }
    }

    /// <summary>
    /// Lazily built from component 202 and cached, so every caller reading WorldProxyUpdateUIStat
    /// gets the same matcher object.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyUpdateUIStat {
        get {
            if (_matcherWorldProxyUpdateUIStat == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(202);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyUpdateUIStat = matcher;
            }

            return _matcherWorldProxyUpdateUIStat;
        }
    }

    /// <summary>
    /// Index 203 closes the Proxy stretch (198 to 203), whose members appear here in name order.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldProxyUpdateUserNightmareBuff {
        get {
            if (_matcherWorldProxyUpdateUserNightmareBuff == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(203);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldProxyUpdateUserNightmareBuff = matcher;
            }

            return _matcherWorldProxyUpdateUserNightmareBuff;
        }
    }

    /// <summary>
    /// Listener index 444 pairs by name with WorldQuestInsts at 204. Entities are matched only when
    /// they hold the listener component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldQuestAnyInstsListener {
        get {
            if (_matcherWorldQuestAnyInstsListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(444);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldQuestAnyInstsListener = matcher;
            }

            return _matcherWorldQuestAnyInstsListener;
        }
    }

    /// <summary>
    /// Component 204 selects the entities. Because a single index is required, an entity matches as
    /// soon as that component is added.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldQuestInsts {
        get {
            if (_matcherWorldQuestInsts == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(204);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldQuestInsts = matcher;
            }

            return _matcherWorldQuestInsts;
        }
    }

    /// <summary>
    /// Listener index 445 pairs by name with WorldRacCounts at 205. An entity carrying 205 but not
    /// 445 is not selected here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRacAnyCountsListener {
        get {
            if (_matcherWorldRacAnyCountsListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(445);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRacAnyCountsListener = matcher;
            }

            return _matcherWorldRacAnyCountsListener;
        }
    }

    /// <summary>
    /// Listener index 446 matches entities holding that listener component. By name it pairs with
    /// WorldRacID, which uses 207.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRacAnyIDListener {
        get {
            if (_matcherWorldRacAnyIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(446);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRacAnyIDListener = matcher;
            }

            return _matcherWorldRacAnyIDListener;
        }
    }

    /// <summary>
    /// Index 205 is the single requirement here. The matcher is built once and then read back from
    /// its cache field.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRacCounts {
        get {
            if (_matcherWorldRacCounts == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(205);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRacCounts = matcher;
            }

            return _matcherWorldRacCounts;
        }
    }

    /// <summary>
    /// Component 206 alone decides the match. No listener matcher in this class carries the same
    /// name.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRacCurrentPlayingID {
        get {
            if (_matcherWorldRacCurrentPlayingID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(206);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRacCurrentPlayingID = matcher;
            }

            return _matcherWorldRacCurrentPlayingID;
        }
    }

    /// <summary>
    /// Index 207 selects entities with this component. It is the data side of
    /// WorldRacAnyIDListener, which uses 446.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRacID {
        get {
            if (_matcherWorldRacID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(207);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRacID = matcher;
            }

            return _matcherWorldRacID;
        }
    }

    /// <summary>
    /// Listener index 447 is matched alone. By name it pairs with WorldRankTopOrder at 209, not
    /// with the 208 of the matcher placed just after it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRankAnyTopOrderListener {
        get {
            if (_matcherWorldRankAnyTopOrderListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(447);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRankAnyTopOrderListener = matcher;
            }

            return _matcherWorldRankAnyTopOrderListener;
        }
    }

    /// <summary>
    /// Component 208 is matched. Properties are laid out by name, so nearby indices do not follow
    /// property order in this stretch.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRankOrderTableID {
        get {
            if (_matcherWorldRankOrderTableID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(208);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRankOrderTableID = matcher;
            }

            return _matcherWorldRankOrderTableID;
        }
    }

    /// <summary>
    /// Index 210 comes after 209 in value, yet this property appears before WorldRankTopOrder. The
    /// index, not the position in this class, decides which component is tested.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRankRewardOrderTaken {
        get {
            if (_matcherWorldRankRewardOrderTaken == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(210);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRankRewardOrderTaken = matcher;
            }

            return _matcherWorldRankRewardOrderTaken;
        }
    }

    /// <summary>
    /// Index 209 selects entities with this component. Two listener matchers share its name:
    /// WorldRankAnyTopOrderListener at 447 and WorldRankTopOrderListener at 448.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRankTopOrder {
        get {
            if (_matcherWorldRankTopOrder == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(209);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRankTopOrder = matcher;
            }

            return _matcherWorldRankTopOrder;
        }
    }

    /// <summary>
    /// Listener index 448 is distinct from the 447 of WorldRankAnyTopOrderListener. The two
    /// matchers are cached separately and test different components.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRankTopOrderListener {
        get {
            if (_matcherWorldRankTopOrderListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(448);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRankTopOrderListener = matcher;
            }

            return _matcherWorldRankTopOrderListener;
        }
    }

    /// <summary>
    /// Listener index 449 is matched alone. By name it pairs with WorldRelicGuid at 213.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicAnyGuidListener {
        get {
            if (_matcherWorldRelicAnyGuidListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(449);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicAnyGuidListener = matcher;
            }

            return _matcherWorldRelicAnyGuidListener;
        }
    }

    /// <summary>
    /// Listener index 450 pairs by name with WorldRelicOfferBought at 215. Only the listener
    /// component is checked.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicAnyOfferBoughtListener {
        get {
            if (_matcherWorldRelicAnyOfferBoughtListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(450);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicAnyOfferBoughtListener = matcher;
            }

            return _matcherWorldRelicAnyOfferBoughtListener;
        }
    }

    /// <summary>
    /// Listener index 451 is tested alone, so an entity holding only 218, used by
    /// WorldRelicUserSetEffect, is not matched.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicAnyUserSetEffectListener {
        get {
            if (_matcherWorldRelicAnyUserSetEffectListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(451);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicAnyUserSetEffectListener = matcher;
            }

            return _matcherWorldRelicAnyUserSetEffectListener;
        }
    }

    /// <summary>
    /// Component 211 opens the Relic stretch, whose indices run from 211 to 219 in an order that
    /// differs from the name order used here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicEffectIDs {
        get {
            if (_matcherWorldRelicEffectIDs == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(211);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicEffectIDs = matcher;
            }

            return _matcherWorldRelicEffectIDs;
        }
    }

    /// <summary>
    /// Index 212 is the single all-of requirement. The matcher is cached after its first build.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicEnemyDisplayedGuids {
        get {
            if (_matcherWorldRelicEnemyDisplayedGuids == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(212);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicEnemyDisplayedGuids = matcher;
            }

            return _matcherWorldRelicEnemyDisplayedGuids;
        }
    }

    /// <summary>
    /// Matches entities holding component 213. WorldRelicAnyGuidListener uses 449 for the same
    /// name.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicGuid {
        get {
            if (_matcherWorldRelicGuid == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(213);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicGuid = matcher;
            }

            return _matcherWorldRelicGuid;
        }
    }

    /// <summary>
    /// Index 219 sits between 213 and 214 in this listing because the properties are laid out by
    /// name. Its value places it after every other Relic component.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicHelperService {
        get {
            if (_matcherWorldRelicHelperService == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(219);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicHelperService = matcher;
            }

            return _matcherWorldRelicHelperService;
        }
    }

    /// <summary>
    /// Component 214 is matched here, while its listener counterpart, WorldRelicMCItemIDListener,
    /// uses 452. Each matcher tests only its own index.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicMCItemID {
        get {
            if (_matcherWorldRelicMCItemID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(214);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicMCItemID = matcher;
            }

            return _matcherWorldRelicMCItemID;
        }
    }

    /// <summary>
    /// Listener index 452 selects entities holding that listener component. Unlike the other
    /// listeners in this class, its name has no "Any".
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicMCItemIDListener {
        get {
            if (_matcherWorldRelicMCItemIDListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(452);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicMCItemIDListener = matcher;
            }

            return _matcherWorldRelicMCItemIDListener;
        }
    }

    /// <summary>
    /// Index 215 selects entities with this component. It is the data side of
    /// WorldRelicAnyOfferBoughtListener at 450.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicOfferBought {
        get {
            if (_matcherWorldRelicOfferBought == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(215);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicOfferBought = matcher;
            }

            return _matcherWorldRelicOfferBought;
        }
    }

    /// <summary>
    /// Component 216 alone decides the match. The matcher is built and cached on the first get.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicOfferIndex {
        get {
            if (_matcherWorldRelicOfferIndex == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(216);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicOfferIndex = matcher;
            }

            return _matcherWorldRelicOfferIndex;
        }
    }

    /// <summary>
    /// Index 217 is passed as the only requirement, so an entity holding it matches whatever else
    /// it carries.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicOfferRefreshTime {
        get {
            if (_matcherWorldRelicOfferRefreshTime == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(217);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicOfferRefreshTime = matcher;
            }

            return _matcherWorldRelicOfferRefreshTime;
        }
    }

    /// <summary>
    /// Component 218 is the data side of WorldRelicAnyUserSetEffectListener at 451. This matcher
    /// checks only 218.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldRelicUserSetEffect {
        get {
            if (_matcherWorldRelicUserSetEffect == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(218);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldRelicUserSetEffect = matcher;
            }

            return _matcherWorldRelicUserSetEffect;
        }
    }

    /// <summary>
    /// Listener index 453 opens the Shop listener stretch, 453 to 458. By name it pairs with
    /// WorldShopCRM at 220.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopAnyCRMListener {
        get {
            if (_matcherWorldShopAnyCRMListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(453);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopAnyCRMListener = matcher;
            }

            return _matcherWorldShopAnyCRMListener;
        }
    }

    /// <summary>
    /// Listener index 454 pairs by name with WorldShopDisplay at 223, not with WorldShopDisplayID
    /// at 224.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopAnyDisplayListener {
        get {
            if (_matcherWorldShopAnyDisplayListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(454);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopAnyDisplayListener = matcher;
            }

            return _matcherWorldShopAnyDisplayListener;
        }
    }

    /// <summary>
    /// Listener index 455 is tested alone and pairs by name with WorldShopPass at 225.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopAnyPassListener {
        get {
            if (_matcherWorldShopAnyPassListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(455);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopAnyPassListener = matcher;
            }

            return _matcherWorldShopAnyPassListener;
        }
    }

    /// <summary>
    /// Listener index 456 pairs by name with WorldShopPassReq at 227. An entity without the
    /// listener component is never selected here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopAnyPassReqListener {
        get {
            if (_matcherWorldShopAnyPassReqListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(456);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopAnyPassReqListener = matcher;
            }

            return _matcherWorldShopAnyPassReqListener;
        }
    }

    /// <summary>
    /// Listener index 457 pairs by name with WorldShopShopPrd at 228, and is matched by itself.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopAnyShopPrdListener {
        get {
            if (_matcherWorldShopAnyShopPrdListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(457);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopAnyShopPrdListener = matcher;
            }

            return _matcherWorldShopAnyShopPrdListener;
        }
    }

    /// <summary>
    /// Listener index 458 is the highest index in this class. No non-listener matcher here carries
    /// a Subscr name to pair with it.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopAnySubscrListener {
        get {
            if (_matcherWorldShopAnySubscrListener == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(458);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopAnySubscrListener = matcher;
            }

            return _matcherWorldShopAnySubscrListener;
        }
    }

    /// <summary>
    /// Component 220 begins the Shop stretch of 220 to 228, which follows name order in this
    /// listing.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopCRM {
        get {
            if (_matcherWorldShopCRM == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(220);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopCRM = matcher;
            }

            return _matcherWorldShopCRM;
        }
    }

    /// <summary>
    /// Index 221 is a separate component from the 220 of WorldShopCRM, so an entity can match one
    /// of these matchers without matching the other.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopCRMID {
        get {
            if (_matcherWorldShopCRMID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(221);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopCRMID = matcher;
            }

            return _matcherWorldShopCRMID;
        }
    }

    /// <summary>
    /// Matches entities holding component 222. The matcher is built once on the first get and
    /// reused afterwards.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopCustomValu {
        get {
            if (_matcherWorldShopCustomValu == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(222);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopCustomValu = matcher;
            }

            return _matcherWorldShopCustomValu;
        }
    }

    /// <summary>
    /// Component 223 is the data side of WorldShopAnyDisplayListener at 454. Only 223 is checked
    /// here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopDisplay {
        get {
            if (_matcherWorldShopDisplay == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(223);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopDisplay = matcher;
            }

            return _matcherWorldShopDisplay;
        }
    }

    /// <summary>
    /// Index 224 is distinct from WorldShopDisplay's 223, so the two matchers select different
    /// entity sets.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopDisplayID {
        get {
            if (_matcherWorldShopDisplayID == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(224);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopDisplayID = matcher;
            }

            return _matcherWorldShopDisplayID;
        }
    }

    /// <summary>
    /// Component 225 alone makes an entity match. It pairs by name with WorldShopAnyPassListener at
    /// 455.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopPass {
        get {
            if (_matcherWorldShopPass == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(225);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopPass = matcher;
            }

            return _matcherWorldShopPass;
        }
    }

    /// <summary>
    /// Index 226 is the single requirement, and the matcher is cached after its first build.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopPassIndex {
        get {
            if (_matcherWorldShopPassIndex == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(226);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopPassIndex = matcher;
            }

            return _matcherWorldShopPassIndex;
        }
    }

    /// <summary>
    /// Component 227 is matched. WorldShopAnyPassReqListener uses 456 for the same name.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopPassReq {
        get {
            if (_matcherWorldShopPassReq == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(227);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopPassReq = matcher;
            }

            return _matcherWorldShopPassReq;
        }
    }

    /// <summary>
    /// Index 228 is the last non-listener index in this class. The matcher follows the same lazy
    /// build, name attachment and caching as every other getter here.
    /// </summary>
    public static Entitas.IMatcher<WorldEntity> WorldShopShopPrd {
        get {
            if (_matcherWorldShopShopPrd == null) {
                var matcher = (Entitas.Matcher<WorldEntity>)Entitas.Matcher<WorldEntity>.AllOf(228);
                matcher.componentNames = WorldComponentsLookup.componentNames;
                _matcherWorldShopShopPrd = matcher;
            }

            return _matcherWorldShopShopPrd;
        }
    }
}
