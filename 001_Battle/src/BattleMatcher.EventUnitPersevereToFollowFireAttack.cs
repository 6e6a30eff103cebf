public sealed partial class BattleMatcher {

    /// <summary>
    /// Lazily builds and caches the matcher that selects BattleEntity instances holding the
    /// BattleEventUnitPersevereGenListener component. The first read constructs it, and every later
    /// read returns that same cached instance, so callers can keep it or compare it by reference
    /// without a new allocation on each access.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitPersevereGenListener {
        get {
            // A null field means the matcher has not been built yet. After the assignment below,
            // this branch is skipped and the stored instance is returned unchanged.
            if (_matcherBattleEventUnitPersevereGenListener == null) {
                // AllOf with one lookup index gives a matcher that an entity satisfies exactly
                // when it has that component, whatever else it carries. The cast to the concrete
                // Matcher type is needed because componentNames lives on that class, not on the
                // interface AllOf returns.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitPersevereGenListener);
                // Handing over the lookup's name table lets the matcher's ToString print component
                // names instead of bare indices. It is set only here, so if the table were null at
                // first access, the cached matcher would keep no names.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // The field is written only after componentNames is set, so from the next read on
                // the returned matcher already carries its names.
                _matcherBattleEventUnitPersevereGenListener = matcher;
            }

            // Example: the first read finds the field null, builds and stores the matcher, and
            // returns it. A second read skips the branch and returns the identical object.
            return _matcherBattleEventUnitPersevereGenListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleEventUnitPersevereRemove. It follows the same build-once
    /// pattern as the getter above, with its own static field, so each matcher is cached
    /// independently.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitPersevereRemove {
        get {
            if (_matcherBattleEventUnitPersevereRemove == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitPersevereRemove);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitPersevereRemove = matcher;
            }

            return _matcherBattleEventUnitPersevereRemove;
        }
    }

    /// <summary>
    /// Uses the Listener index rather than the plain Remove index. An entity holding only
    /// BattleEventUnitPersevereRemove does not satisfy this matcher, and one holding only the
    /// listener component does not satisfy the one above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitPersevereRemoveListener {
        get {
            if (_matcherBattleEventUnitPersevereRemoveListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitPersevereRemoveListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitPersevereRemoveListener = matcher;
            }

            return _matcherBattleEventUnitPersevereRemoveListener;
        }
    }

    /// <summary>
    /// Selects entities carrying BattleEventUnitProtectorGen. The matcher lists a single index with
    /// no AnyOf or NoneOf part, so extra components on an entity never exclude it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitProtectorGen {
        get {
            if (_matcherBattleEventUnitProtectorGen == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitProtectorGen);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitProtectorGen = matcher;
            }

            return _matcherBattleEventUnitProtectorGen;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleEventUnitProtectorGen. An entity holding both components
    /// satisfies both matchers, since each one tests only its own index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitProtectorGenListener {
        get {
            if (_matcherBattleEventUnitProtectorGenListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitProtectorGenListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitProtectorGenListener = matcher;
            }

            return _matcherBattleEventUnitProtectorGenListener;
        }
    }

    /// <summary>
    /// Matcher for entities holding BattleEventUnitProtectorHit. The first read allocates it, and
    /// the cached object is handed back on each read after that.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitProtectorHit {
        get {
            if (_matcherBattleEventUnitProtectorHit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitProtectorHit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitProtectorHit = matcher;
            }

            return _matcherBattleEventUnitProtectorHit;
        }
    }

    /// <summary>
    /// Matches holders of BattleEventUnitProtectorHitListener. It reads componentNames from the
    /// same lookup as its siblings, so all of them print names from one table.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitProtectorHitListener {
        get {
            if (_matcherBattleEventUnitProtectorHitListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitProtectorHitListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitProtectorHitListener = matcher;
            }

            return _matcherBattleEventUnitProtectorHitListener;
        }
    }

    /// <summary>
    /// Selects entities with BattleEventUnitProtectorRemove. Its static field is distinct from
    /// those of ProtectorGen and ProtectorHit, so building one of these matchers never builds the
    /// others.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitProtectorRemove {
        get {
            if (_matcherBattleEventUnitProtectorRemove == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitProtectorRemove);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitProtectorRemove = matcher;
            }

            return _matcherBattleEventUnitProtectorRemove;
        }
    }

    /// <summary>
    /// Listener matcher paired with BattleEventUnitProtectorRemove. As with the other Listener
    /// getters, only the lookup constant differs from its partner.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitProtectorRemoveListener {
        get {
            if (_matcherBattleEventUnitProtectorRemoveListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitProtectorRemoveListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitProtectorRemoveListener = matcher;
            }

            return _matcherBattleEventUnitProtectorRemoveListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleEventUnitPuppet. The cast in its body relies on AllOf
    /// creating a Matcher&lt;BattleEntity&gt;, and the same cast appears in every getter here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitPuppet {
        get {
            if (_matcherBattleEventUnitPuppet == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitPuppet);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitPuppet = matcher;
            }

            return _matcherBattleEventUnitPuppet;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleEventUnitPuppet. Example: an entity with
    /// BattleEventUnitPuppetListener and BattleFaceDir satisfies this matcher and the BattleFaceDir
    /// one, but not BattleEventUnitPuppet.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitPuppetListener {
        get {
            if (_matcherBattleEventUnitPuppetListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitPuppetListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitPuppetListener = matcher;
            }

            return _matcherBattleEventUnitPuppetListener;
        }
    }

    /// <summary>
    /// Matches entities that hold BattleEventUnitShackle, regardless of their other components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitShackle {
        get {
            if (_matcherBattleEventUnitShackle == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitShackle);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitShackle = matcher;
            }

            return _matcherBattleEventUnitShackle;
        }
    }

    /// <summary>
    /// Matches holders of BattleEventUnitShackleListener. Reading this property before any other
    /// matcher is built is fine, since each getter creates its own matcher on demand and reads no
    /// other getter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitShackleListener {
        get {
            if (_matcherBattleEventUnitShackleListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitShackleListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitShackleListener = matcher;
            }

            return _matcherBattleEventUnitShackleListener;
        }
    }

    /// <summary>
    /// Lazily created matcher for BattleEventUnitShrink. It holds exactly one index, so it suits
    /// places where Entitas merges several single-index matchers into a combined AllOf.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitShrink {
        get {
            if (_matcherBattleEventUnitShrink == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitShrink);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitShrink = matcher;
            }

            return _matcherBattleEventUnitShrink;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleEventUnitShrink. The two are cached in separate fields and are
    /// different matchers, because their indices differ.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitShrinkListener {
        get {
            if (_matcherBattleEventUnitShrinkListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitShrinkListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitShrinkListener = matcher;
            }

            return _matcherBattleEventUnitShrinkListener;
        }
    }

    /// <summary>
    /// Selects entities carrying BattleEventUnitSilence. The IMatcher return type does not expose
    /// componentNames, so callers reach it only by casting as the getter does.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitSilence {
        get {
            if (_matcherBattleEventUnitSilence == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitSilence);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitSilence = matcher;
            }

            return _matcherBattleEventUnitSilence;
        }
    }

    /// <summary>
    /// Listener matcher for BattleEventUnitSilence, built on first access from its own lookup
    /// index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitSilenceListener {
        get {
            if (_matcherBattleEventUnitSilenceListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitSilenceListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitSilenceListener = matcher;
            }

            return _matcherBattleEventUnitSilenceListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleEventUnitSleep. Once cached, the same matcher object serves
    /// every caller, since nothing here clears the field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitSleep {
        get {
            if (_matcherBattleEventUnitSleep == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitSleep);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitSleep = matcher;
            }

            return _matcherBattleEventUnitSleep;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleEventUnitSleep. An entity that gains this component starts
    /// matching and one that loses it stops, since the test is only on that index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitSleepListener {
        get {
            if (_matcherBattleEventUnitSleepListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitSleepListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitSleepListener = matcher;
            }

            return _matcherBattleEventUnitSleepListener;
        }
    }

    /// <summary>
    /// Matcher for entities holding BattleEventUnitSoundEffect, produced by the same null-check,
    /// build, name, store and return sequence.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitSoundEffect {
        get {
            if (_matcherBattleEventUnitSoundEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitSoundEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitSoundEffect = matcher;
            }

            return _matcherBattleEventUnitSoundEffect;
        }
    }

    /// <summary>
    /// Selects holders of BattleEventUnitSoundEffectListener. Only the lookup index passed to AllOf
    /// separates it from the getter above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitSoundEffectListener {
        get {
            if (_matcherBattleEventUnitSoundEffectListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitSoundEffectListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitSoundEffectListener = matcher;
            }

            return _matcherBattleEventUnitSoundEffectListener;
        }
    }

    /// <summary>
    /// Lazily built matcher for BattleEventUnitStun. Example: reading it twice yields two
    /// references to one object, so ReferenceEquals on them is true.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitStun {
        get {
            if (_matcherBattleEventUnitStun == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitStun);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitStun = matcher;
            }

            return _matcherBattleEventUnitStun;
        }
    }

    /// <summary>
    /// Listener matcher for BattleEventUnitStun. An entity needs BattleEventUnitStunListener
    /// itself; holding BattleEventUnitStun alone is not enough.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitStunListener {
        get {
            if (_matcherBattleEventUnitStunListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitStunListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitStunListener = matcher;
            }

            return _matcherBattleEventUnitStunListener;
        }
    }

    /// <summary>
    /// Selects entities with BattleEventUnitTaunt. Its ToString looks up the name for the Taunt
    /// index in the table it was given.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitTaunt {
        get {
            if (_matcherBattleEventUnitTaunt == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitTaunt);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitTaunt = matcher;
            }

            return _matcherBattleEventUnitTaunt;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleEventUnitTaunt, cached in its own static field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleEventUnitTauntListener {
        get {
            if (_matcherBattleEventUnitTauntListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleEventUnitTauntListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleEventUnitTauntListener = matcher;
            }

            return _matcherBattleEventUnitTauntListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFaceDir. It is built the same way as the event matchers
    /// above, with only the lookup index changed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFaceDir {
        get {
            if (_matcherBattleFaceDir == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFaceDir);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFaceDir = matcher;
            }

            return _matcherBattleFaceDir;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleFaceDir. An entity with BattleFaceDir but no
    /// BattleFaceDirListener satisfies only the matcher above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFaceDirListener {
        get {
            if (_matcherBattleFaceDirListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFaceDirListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFaceDirListener = matcher;
            }

            return _matcherBattleFaceDirListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFinalStatADAmp. Each FinalStat matcher below likewise tests a
    /// single component, so none of them requires an entity to carry a full set of stats.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADAmp {
        get {
            if (_matcherBattleFinalStatADAmp == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADAmp);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADAmp = matcher;
            }

            return _matcherBattleFinalStatADAmp;
        }
    }

    /// <summary>
    /// Matches entities holding BattleFinalStatAD, independent of ADAmp and the other AD matchers.
    /// An entity with BattleFinalStatAD but no BattleFinalStatADAmp matches this one and not the
    /// one above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAD {
        get {
            if (_matcherBattleFinalStatAD == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAD);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAD = matcher;
            }

            return _matcherBattleFinalStatAD;
        }
    }

    /// <summary>
    /// Selects entities with BattleFinalStatADDef, built on first read and reused afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADDef {
        get {
            if (_matcherBattleFinalStatADDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADDef = matcher;
            }

            return _matcherBattleFinalStatADDef;
        }
    }

    /// <summary>
    /// Matches holders of BattleFinalStatADDmgReduce. An entity missing this component is rejected
    /// even if it carries every other AD stat component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADDmgReduce {
        get {
            if (_matcherBattleFinalStatADDmgReduce == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADDmgReduce);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADDmgReduce = matcher;
            }

            return _matcherBattleFinalStatADDmgReduce;
        }
    }

    /// <summary>
    /// Selects entities carrying BattleFinalStatADDod, with its own cached instance.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADDod {
        get {
            if (_matcherBattleFinalStatADDod == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADDod);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADDod = matcher;
            }

            return _matcherBattleFinalStatADDod;
        }
    }

    /// <summary>
    /// Matcher for BattleFinalStatADHit. It and BattleFinalStatAPHit test different indices, so one
    /// entity may match either, both or neither.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADHit {
        get {
            if (_matcherBattleFinalStatADHit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADHit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADHit = matcher;
            }

            return _matcherBattleFinalStatADHit;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFinalStatADIgnoreDef. The matcher keeps the lookup's
    /// componentNames, so a logged matcher shows this name rather than a number.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADIgnoreDef {
        get {
            if (_matcherBattleFinalStatADIgnoreDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADIgnoreDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADIgnoreDef = matcher;
            }

            return _matcherBattleFinalStatADIgnoreDef;
        }
    }

    /// <summary>
    /// Matches holders of BattleFinalStatADPene through a single-index AllOf.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADPene {
        get {
            if (_matcherBattleFinalStatADPene == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADPene);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADPene = matcher;
            }

            return _matcherBattleFinalStatADPene;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFinalStatADRes, the last of the AD-prefixed stat matchers. It
    /// has no link to the AP ones beyond reading names from the same lookup.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatADRes {
        get {
            if (_matcherBattleFinalStatADRes == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatADRes);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatADRes = matcher;
            }

            return _matcherBattleFinalStatADRes;
        }
    }

    /// <summary>
    /// Selects entities carrying BattleFinalStatAPAmp. The AP matchers mirror the AD ones, each
    /// keyed to its own lookup index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPAmp {
        get {
            if (_matcherBattleFinalStatAPAmp == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPAmp);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPAmp = matcher;
            }

            return _matcherBattleFinalStatAPAmp;
        }
    }

    /// <summary>
    /// Matches entities holding BattleFinalStatAP. Example: an entity with BattleFinalStatAP and
    /// BattleFinalStatAD matches both matchers, while one with only BattleFinalStatAPAmp matches
    /// neither.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAP {
        get {
            if (_matcherBattleFinalStatAP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAP = matcher;
            }

            return _matcherBattleFinalStatAP;
        }
    }

    /// <summary>
    /// Selects holders of BattleFinalStatAPDef, lazily built and cached.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPDef {
        get {
            if (_matcherBattleFinalStatAPDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPDef = matcher;
            }

            return _matcherBattleFinalStatAPDef;
        }
    }

    /// <summary>
    /// Matcher for BattleFinalStatAPDmgReduce. The first access pays for AllOf and the name
    /// assignment; later ones cost only the null check.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPDmgReduce {
        get {
            if (_matcherBattleFinalStatAPDmgReduce == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPDmgReduce);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPDmgReduce = matcher;
            }

            return _matcherBattleFinalStatAPDmgReduce;
        }
    }

    /// <summary>
    /// Selects entities with BattleFinalStatAPDod; it requires that one component and nothing else.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPDod {
        get {
            if (_matcherBattleFinalStatAPDod == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPDod);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPDod = matcher;
            }

            return _matcherBattleFinalStatAPDod;
        }
    }

    /// <summary>
    /// Matches holders of BattleFinalStatAPHit; see BattleFinalStatADHit for how the AD and AP
    /// variants relate.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPHit {
        get {
            if (_matcherBattleFinalStatAPHit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPHit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPHit = matcher;
            }

            return _matcherBattleFinalStatAPHit;
        }
    }

    /// <summary>
    /// Selects entities carrying BattleFinalStatAPIgnoreDef, with its own static cache field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPIgnoreDef {
        get {
            if (_matcherBattleFinalStatAPIgnoreDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPIgnoreDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPIgnoreDef = matcher;
            }

            return _matcherBattleFinalStatAPIgnoreDef;
        }
    }

    /// <summary>
    /// Matcher for BattleFinalStatAPPene. Callers see only the IMatcher interface, not the concrete
    /// Matcher type used inside the getter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPPene {
        get {
            if (_matcherBattleFinalStatAPPene == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPPene);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPPene = matcher;
            }

            return _matcherBattleFinalStatAPPene;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFinalStatAPRes, closing the AP-prefixed group.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAPRes {
        get {
            if (_matcherBattleFinalStatAPRes == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAPRes);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAPRes = matcher;
            }

            return _matcherBattleFinalStatAPRes;
        }
    }

    /// <summary>
    /// Matches entities holding BattleFinalStatAtkDelay. Like the other stat matchers, it checks
    /// that the component is present, not what value it holds.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAtkDelay {
        get {
            if (_matcherBattleFinalStatAtkDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAtkDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAtkDelay = matcher;
            }

            return _matcherBattleFinalStatAtkDelay;
        }
    }

    /// <summary>
    /// Selects holders of BattleFinalStatAtkRange. A component whose value is zero still counts as
    /// present, so such an entity matches.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatAtkRange {
        get {
            if (_matcherBattleFinalStatAtkRange == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatAtkRange);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatAtkRange = matcher;
            }

            return _matcherBattleFinalStatAtkRange;
        }
    }

    /// <summary>
    /// Matcher for BattleFinalStatCooltime, built on first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatCooltime {
        get {
            if (_matcherBattleFinalStatCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatCooltime = matcher;
            }

            return _matcherBattleFinalStatCooltime;
        }
    }

    /// <summary>
    /// Selects entities with BattleFinalStatCriDmg via a single lookup index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatCriDmg {
        get {
            if (_matcherBattleFinalStatCriDmg == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatCriDmg);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatCriDmg = matcher;
            }

            return _matcherBattleFinalStatCriDmg;
        }
    }

    /// <summary>
    /// Matches holders of BattleFinalStatCriRate. It and BattleFinalStatCriDmg are separate
    /// matchers, so an entity may carry one without the other and match only that one.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatCriRate {
        get {
            if (_matcherBattleFinalStatCriRate == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatCriRate);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatCriRate = matcher;
            }

            return _matcherBattleFinalStatCriRate;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFinalStatCridRes; this matcher prints that lookup name when
    /// converted to a string.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatCridRes {
        get {
            if (_matcherBattleFinalStatCridRes == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatCridRes);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatCridRes = matcher;
            }

            return _matcherBattleFinalStatCridRes;
        }
    }

    /// <summary>
    /// Matches entities holding BattleFinalStatHP. It is the only FinalStat matcher here with a
    /// Listener partner, which follows next.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatHP {
        get {
            if (_matcherBattleFinalStatHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatHP = matcher;
            }

            return _matcherBattleFinalStatHP;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleFinalStatHP; an entity holding BattleFinalStatHP alone does
    /// not match it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatHPListener {
        get {
            if (_matcherBattleFinalStatHPListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatHPListener = matcher;
            }

            return _matcherBattleFinalStatHPListener;
        }
    }

    /// <summary>
    /// Selects holders of BattleFinalStatHPRestore. Despite the shared prefix, it tests a different
    /// index from BattleFinalStatHP, so neither matcher implies the other.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatHPRestore {
        get {
            if (_matcherBattleFinalStatHPRestore == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatHPRestore);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatHPRestore = matcher;
            }

            return _matcherBattleFinalStatHPRestore;
        }
    }

    /// <summary>
    /// Matches entities with BattleFinalStatHealInc, cached after the first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatHealInc {
        get {
            if (_matcherBattleFinalStatHealInc == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatHealInc);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatHealInc = matcher;
            }

            return _matcherBattleFinalStatHealInc;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFinalStatMoveSpeed, the last FinalStat matcher in this group.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFinalStatMoveSpeed {
        get {
            if (_matcherBattleFinalStatMoveSpeed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFinalStatMoveSpeed);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFinalStatMoveSpeed = matcher;
            }

            return _matcherBattleFinalStatMoveSpeed;
        }
    }

    /// <summary>
    /// Matches entities carrying BattleFiredMissile; the following getter selects its Listener
    /// partner.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFiredMissile {
        get {
            if (_matcherBattleFiredMissile == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFiredMissile);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFiredMissile = matcher;
            }

            return _matcherBattleFiredMissile;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleFiredMissile, built from the Listener lookup index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFiredMissileListener {
        get {
            if (_matcherBattleFiredMissileListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFiredMissileListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFiredMissileListener = matcher;
            }

            return _matcherBattleFiredMissileListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFixedDestinationMissile. It is separate from
    /// BattleFiredMissile, so an entity carrying both matches each matcher on its own.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFixedDestinationMissile {
        get {
            if (_matcherBattleFixedDestinationMissile == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFixedDestinationMissile);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFixedDestinationMissile = matcher;
            }

            return _matcherBattleFixedDestinationMissile;
        }
    }

    /// <summary>
    /// Listener counterpart of BattleFixedDestinationMissile, lazily built and stored in its own
    /// field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFixedDestinationMissileListener {
        get {
            if (_matcherBattleFixedDestinationMissileListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFixedDestinationMissileListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFixedDestinationMissileListener = matcher;
            }

            return _matcherBattleFixedDestinationMissileListener;
        }
    }

    /// <summary>
    /// Selects entities holding BattleFollowFireAttack. Like every getter above, its first read
    /// builds and caches the matcher, and later reads return that instance.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleFollowFireAttack {
        get {
            if (_matcherBattleFollowFireAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleFollowFireAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleFollowFireAttack = matcher;
            }

            return _matcherBattleFollowFireAttack;
        }
    }
}
