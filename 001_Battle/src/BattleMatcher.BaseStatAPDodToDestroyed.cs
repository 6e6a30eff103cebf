public sealed partial class BattleMatcher {

    /// <summary>
    /// Returns the matcher for battle entities that hold the BattleBaseStatAPDod component. The
    /// getter builds the matcher on the first read, stores it in _matcherBattleBaseStatAPDod, and
    /// returns that stored instance on later reads.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPDod {
        get {
            if (_matcherBattleBaseStatAPDod == null) {
                // AllOf receives a single component index, so an entity matches exactly when it
                // has that one component, whatever else it carries. AllOf returns an interface
                // type, and the cast to the concrete Matcher is what gives access to the writable
                // componentNames field on the next line.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPDod);
                // componentNames only changes how the matcher prints itself: it shows component
                // names instead of bare indices. It has no effect on which entities match.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // The matcher is fully set up, names included, before it is stored. So any later
                // read of the field gets a finished matcher, never one whose componentNames is
                // still unset.
                _matcherBattleBaseStatAPDod = matcher;
            }

            // All callers share this one returned instance. Changing a property of it, such as
            // componentNames, would change it for every user of BattleBaseStatAPDod.
            return _matcherBattleBaseStatAPDod;
        }
    }

    /// <summary>
    /// Uses the same lazy build-then-reuse steps as BattleBaseStatAPDod, keyed on the
    /// BattleBaseStatAPHit index from BattleComponentsLookup.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPHit {
        get {
            if (_matcherBattleBaseStatAPHit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPHit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAPHit = matcher;
            }

            // The first read pays for one allocation; every read after that is a field load plus a
            // null check.
            return _matcherBattleBaseStatAPHit;
        }
    }

    /// <summary>
    /// Matches entities carrying BattleBaseStatAPIgnoreDef. As with the other single-index
    /// matchers, carrying additional components does not stop an entity from matching.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPIgnoreDef {
        get {
            if (_matcherBattleBaseStatAPIgnoreDef == null) {
                // The lookup index must be the one for BattleBaseStatAPIgnoreDef. If another
                // property's index were pasted here, this matcher would silently select entities
                // with that other component instead.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPIgnoreDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAPIgnoreDef = matcher;
            }

            return _matcherBattleBaseStatAPIgnoreDef;
        }
    }

    /// <summary>
    /// Lazily built matcher for the BattleBaseStatAPPene component. It is cached in
    /// _matcherBattleBaseStatAPPene.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPPene {
        get {
            if (_matcherBattleBaseStatAPPene == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPPene);
                // The names array assigned here is the same BattleComponentsLookup.componentNames
                // shared by every matcher in this class. Each property assigns that same array
                // rather than building its own list.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAPPene = matcher;
            }

            return _matcherBattleBaseStatAPPene;
        }
    }

    /// <summary>
    /// Selects entities that have BattleBaseStatAPRes. An entity lacking it is excluded even if it
    /// holds every other base-stat component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPRes {
        get {
            if (_matcherBattleBaseStatAPRes == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPRes);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // Writing the field here is the only place _matcherBattleBaseStatAPRes changes in
                // this getter. That is why the null test above is enough to avoid building twice
                // in a row.
                _matcherBattleBaseStatAPRes = matcher;
            }

            return _matcherBattleBaseStatAPRes;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatAtkDelay, created on demand and reused afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAtkDelay {
        get {
            if (_matcherBattleBaseStatAtkDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAtkDelay);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAtkDelay = matcher;
            }

            return _matcherBattleBaseStatAtkDelay;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatAtkRange. Example: an entity holding BattleBaseStatAtkRange and
    /// BattleBoss matches both this matcher and BattleBoss, but not BattleDestroyed.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAtkRange {
        get {
            if (_matcherBattleBaseStatAtkRange == null) {
                // Each getter passes its own lookup index. The cast and names steps are identical
                // across properties, so only this argument and the backing field tell the matchers
                // apart.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAtkRange);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAtkRange = matcher;
            }

            return _matcherBattleBaseStatAtkRange;
        }
    }

    /// <summary>
    /// Matcher for the BattleBaseStatCooltime component. It is independent of the deck cooltime
    /// matchers further down, which key on different components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatCooltime {
        get {
            if (_matcherBattleBaseStatCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatCooltime = matcher;
            }

            return _matcherBattleBaseStatCooltime;
        }
    }

    /// <summary>
    /// Lazily built matcher that tests for BattleBaseStatCriDmg alone.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatCriDmg {
        get {
            if (_matcherBattleBaseStatCriDmg == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatCriDmg);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatCriDmg = matcher;
            }

            return _matcherBattleBaseStatCriDmg;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatCriRate. It follows the same null-check, build, name, store and
    /// return steps as the properties above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatCriRate {
        get {
            if (_matcherBattleBaseStatCriRate == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatCriRate);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatCriRate = matcher;
            }

            return _matcherBattleBaseStatCriRate;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatCridRes. The property name, backing field and lookup entry all use
    /// this exact spelling, so renaming one without the others would break the link.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatCridRes {
        get {
            if (_matcherBattleBaseStatCridRes == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatCridRes);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatCridRes = matcher;
            }

            return _matcherBattleBaseStatCridRes;
        }
    }

    /// <summary>
    /// Selects entities holding BattleBaseStatHP. This is a separate component from BattleCurHP and
    /// the deck HP components, and each has its own matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatHP {
        get {
            if (_matcherBattleBaseStatHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatHP = matcher;
            }

            return _matcherBattleBaseStatHP;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatHPRestore, built once and then returned from
    /// _matcherBattleBaseStatHPRestore.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatHPRestore {
        get {
            if (_matcherBattleBaseStatHPRestore == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatHPRestore);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatHPRestore = matcher;
            }

            return _matcherBattleBaseStatHPRestore;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatHealInc. An entity without that component is never returned
    /// through this matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatHealInc {
        get {
            if (_matcherBattleBaseStatHealInc == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatHealInc);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatHealInc = matcher;
            }

            return _matcherBattleBaseStatHealInc;
        }
    }

    /// <summary>
    /// Matcher for BattleBaseStatMoveSpeed, created on the first read of this property.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatMoveSpeed {
        get {
            if (_matcherBattleBaseStatMoveSpeed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatMoveSpeed);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatMoveSpeed = matcher;
            }

            return _matcherBattleBaseStatMoveSpeed;
        }
    }

    /// <summary>
    /// Matcher for entities with the BattleBoss component. Because AllOf has one index, any other
    /// components an entity holds do not affect whether it matches.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBoss {
        get {
            if (_matcherBattleBoss == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBoss);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // Once this field is set, the getter keeps returning the same BattleBoss matcher
                // and never builds a second one.
                _matcherBattleBoss = matcher;
            }

            return _matcherBattleBoss;
        }
    }

    /// <summary>
    /// Matcher for BattleCarmelitaHeal, built on demand like the rest.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCarmelitaHeal {
        get {
            if (_matcherBattleCarmelitaHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCarmelitaHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCarmelitaHeal = matcher;
            }

            return _matcherBattleCarmelitaHeal;
        }
    }

    /// <summary>
    /// Matcher for BattleCurHP. An entity with BattleCurHP but not BattleBaseStatHP matches this
    /// matcher and not the base-stat one.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurHP {
        get {
            if (_matcherBattleCurHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurHP = matcher;
            }

            return _matcherBattleCurHP;
        }
    }

    /// <summary>
    /// Matcher for BattleCurHPListener. It is independent of BattleCurHP: an entity carrying only
    /// one of the two components matches only that component's matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurHPListener {
        get {
            if (_matcherBattleCurHPListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurHPListener = matcher;
            }

            return _matcherBattleCurHPListener;
        }
    }

    /// <summary>
    /// Matcher for BattleCurProtectorCount, cached after the first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurProtectorCount {
        get {
            if (_matcherBattleCurProtectorCount == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurProtectorCount);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurProtectorCount = matcher;
            }

            return _matcherBattleCurProtectorCount;
        }
    }

    /// <summary>
    /// Matcher for BattleCurveFireAttack. The related listener component has its own matcher just
    /// below.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurveFireAttack {
        get {
            if (_matcherBattleCurveFireAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurveFireAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurveFireAttack = matcher;
            }

            return _matcherBattleCurveFireAttack;
        }
    }

    /// <summary>
    /// Matcher for BattleCurveFireAttackListener. It follows the same single-index pattern, so an
    /// entity carrying only BattleCurveFireAttack does not match here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurveFireAttackListener {
        get {
            if (_matcherBattleCurveFireAttackListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurveFireAttackListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurveFireAttackListener = matcher;
            }

            return _matcherBattleCurveFireAttackListener;
        }
    }

    /// <summary>
    /// Matcher for BattleCurveFireHeal, kept separate from BattleCurveFireAttack even though both
    /// names share the CurveFire prefix.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurveFireHeal {
        get {
            if (_matcherBattleCurveFireHeal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurveFireHeal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurveFireHeal = matcher;
            }

            return _matcherBattleCurveFireHeal;
        }
    }

    /// <summary>
    /// Matcher for BattleCurveFireHealListener, built on first use.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleCurveFireHealListener {
        get {
            if (_matcherBattleCurveFireHealListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleCurveFireHealListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleCurveFireHealListener = matcher;
            }

            return _matcherBattleCurveFireHealListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyInFieldUnitsListener. Like every Any-prefixed property here, it
    /// tests one component and is built with the same AllOf call as the others.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyInFieldUnitsListener {
        get {
            if (_matcherBattleDeckAnyInFieldUnitsListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyInFieldUnitsListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyInFieldUnitsListener = matcher;
            }

            return _matcherBattleDeckAnyInFieldUnitsListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyOutFieldUnitsListener, lazily created and stored.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyOutFieldUnitsListener {
        get {
            if (_matcherBattleDeckAnyOutFieldUnitsListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyOutFieldUnitsListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyOutFieldUnitsListener = matcher;
            }

            return _matcherBattleDeckAnyOutFieldUnitsListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyTimerJoinCooltimeListener. It is not tied to the
    /// BattleDeckTimerJoinCooltime matcher, since each property keys on its own lookup index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyTimerJoinCooltimeListener {
        get {
            if (_matcherBattleDeckAnyTimerJoinCooltimeListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyTimerJoinCooltimeListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyTimerJoinCooltimeListener = matcher;
            }

            return _matcherBattleDeckAnyTimerJoinCooltimeListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyTimerSkillCooltimeListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyTimerSkillCooltimeListener {
        get {
            if (_matcherBattleDeckAnyTimerSkillCooltimeListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyTimerSkillCooltimeListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyTimerSkillCooltimeListener = matcher;
            }

            return _matcherBattleDeckAnyTimerSkillCooltimeListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyUnitHPListener, cached in its own backing field.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyUnitHPListener {
        get {
            if (_matcherBattleDeckAnyUnitHPListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyUnitHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyUnitHPListener = matcher;
            }

            return _matcherBattleDeckAnyUnitHPListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyUnitListener. It has no relation to the unit HP or max-HP listener
    /// matchers on either side of it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyUnitListener {
        get {
            if (_matcherBattleDeckAnyUnitListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyUnitListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyUnitListener = matcher;
            }

            return _matcherBattleDeckAnyUnitListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyUnitMaxHPListener.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyUnitMaxHPListener {
        get {
            if (_matcherBattleDeckAnyUnitMaxHPListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyUnitMaxHPListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyUnitMaxHPListener = matcher;
            }

            return _matcherBattleDeckAnyUnitMaxHPListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckAnyUserTimerGlobalJoinCooltimeListener, built on the first read and
    /// returned unchanged afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckAnyUserTimerGlobalJoinCooltimeListener {
        get {
            if (_matcherBattleDeckAnyUserTimerGlobalJoinCooltimeListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckAnyUserTimerGlobalJoinCooltimeListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckAnyUserTimerGlobalJoinCooltimeListener = matcher;
            }

            return _matcherBattleDeckAnyUserTimerGlobalJoinCooltimeListener;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckEnemyMaxGlobalJoinCooltime. The User-side counterpart appears later as
    /// BattleDeckUserMaxGlobalJoinCooltime with its own index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckEnemyMaxGlobalJoinCooltime {
        get {
            if (_matcherBattleDeckEnemyMaxGlobalJoinCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckEnemyMaxGlobalJoinCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckEnemyMaxGlobalJoinCooltime = matcher;
            }

            return _matcherBattleDeckEnemyMaxGlobalJoinCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckEnemyTimerGlobalJoinCooltime, independent of the Max variant above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckEnemyTimerGlobalJoinCooltime {
        get {
            if (_matcherBattleDeckEnemyTimerGlobalJoinCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckEnemyTimerGlobalJoinCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckEnemyTimerGlobalJoinCooltime = matcher;
            }

            return _matcherBattleDeckEnemyTimerGlobalJoinCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckInFieldUnits. An entity holding BattleDeckOutFieldUnits instead does
    /// not match here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckInFieldUnits {
        get {
            if (_matcherBattleDeckInFieldUnits == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckInFieldUnits);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckInFieldUnits = matcher;
            }

            return _matcherBattleDeckInFieldUnits;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckMaxJoinCooltime, cached after creation.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckMaxJoinCooltime {
        get {
            if (_matcherBattleDeckMaxJoinCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckMaxJoinCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckMaxJoinCooltime = matcher;
            }

            return _matcherBattleDeckMaxJoinCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckMaxSkillCooltime.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckMaxSkillCooltime {
        get {
            if (_matcherBattleDeckMaxSkillCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckMaxSkillCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckMaxSkillCooltime = matcher;
            }

            return _matcherBattleDeckMaxSkillCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckOutField. This is a distinct component from BattleDeckOutFieldUnits
    /// below, so the two matchers select different entity sets.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckOutField {
        get {
            if (_matcherBattleDeckOutField == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckOutField);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckOutField = matcher;
            }

            return _matcherBattleDeckOutField;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckOutFieldUnits.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckOutFieldUnits {
        get {
            if (_matcherBattleDeckOutFieldUnits == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckOutFieldUnits);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckOutFieldUnits = matcher;
            }

            return _matcherBattleDeckOutFieldUnits;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldCoolReduce. Its GlobalInterval sibling below keys
    /// on a different component and is matched separately.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldCoolReduce {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldCoolReduce == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldCoolReduce);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldCoolReduce = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldCoolReduce;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval, lazily built.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldHPRecover.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldHPRecover {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldHPRecover == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldHPRecover);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldHPRecover = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldHPRecover;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval. An entity must hold this
    /// exact component to match; holding only the HPRecover one is not enough.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldInst, built once on demand.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldInst {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldInst == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldInst);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldInst = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldInst;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldRevive.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldRevive {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldRevive == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldRevive);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldRevive = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldRevive;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckPassiveEffectOutFieldReviveInterval, cached independently of the
    /// Revive matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckPassiveEffectOutFieldReviveInterval {
        get {
            if (_matcherBattleDeckPassiveEffectOutFieldReviveInterval == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckPassiveEffectOutFieldReviveInterval);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckPassiveEffectOutFieldReviveInterval = matcher;
            }

            return _matcherBattleDeckPassiveEffectOutFieldReviveInterval;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckTimerJoinCooltime.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckTimerJoinCooltime {
        get {
            if (_matcherBattleDeckTimerJoinCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckTimerJoinCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckTimerJoinCooltime = matcher;
            }

            return _matcherBattleDeckTimerJoinCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckTimerOFDReviveCooltime, created and stored on the first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckTimerOFDReviveCooltime {
        get {
            if (_matcherBattleDeckTimerOFDReviveCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckTimerOFDReviveCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckTimerOFDReviveCooltime = matcher;
            }

            return _matcherBattleDeckTimerOFDReviveCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckTimerSkillCooltime.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckTimerSkillCooltime {
        get {
            if (_matcherBattleDeckTimerSkillCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckTimerSkillCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckTimerSkillCooltime = matcher;
            }

            return _matcherBattleDeckTimerSkillCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckUnit. Each of the BattleDeckUnit-prefixed HP properties below keys on
    /// its own component, so matching here says nothing about HP components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckUnit {
        get {
            if (_matcherBattleDeckUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckUnit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckUnit = matcher;
            }

            return _matcherBattleDeckUnit;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckUnitHP.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckUnitHP {
        get {
            if (_matcherBattleDeckUnitHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckUnitHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckUnitHP = matcher;
            }

            return _matcherBattleDeckUnitHP;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckUnitMaxHP, lazily created.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckUnitMaxHP {
        get {
            if (_matcherBattleDeckUnitMaxHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckUnitMaxHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckUnitMaxHP = matcher;
            }

            return _matcherBattleDeckUnitMaxHP;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckUnitRemainHP, separate from both BattleDeckUnitHP and
    /// BattleDeckUnitMaxHP.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckUnitRemainHP {
        get {
            if (_matcherBattleDeckUnitRemainHP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckUnitRemainHP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckUnitRemainHP = matcher;
            }

            return _matcherBattleDeckUnitRemainHP;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckUserMaxGlobalJoinCooltime, the counterpart of the Enemy version keyed
    /// on a different index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckUserMaxGlobalJoinCooltime {
        get {
            if (_matcherBattleDeckUserMaxGlobalJoinCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckUserMaxGlobalJoinCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckUserMaxGlobalJoinCooltime = matcher;
            }

            return _matcherBattleDeckUserMaxGlobalJoinCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDeckUserTimerGlobalJoinCooltime.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDeckUserTimerGlobalJoinCooltime {
        get {
            if (_matcherBattleDeckUserTimerGlobalJoinCooltime == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDeckUserTimerGlobalJoinCooltime);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDeckUserTimerGlobalJoinCooltime = matcher;
            }

            return _matcherBattleDeckUserTimerGlobalJoinCooltime;
        }
    }

    /// <summary>
    /// Matcher for BattleDefaultSpawner, built on first access.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDefaultSpawner {
        get {
            if (_matcherBattleDefaultSpawner == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDefaultSpawner);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDefaultSpawner = matcher;
            }

            return _matcherBattleDefaultSpawner;
        }
    }

    /// <summary>
    /// Matcher for entities carrying BattleDestroyed. As with the rest, it matches on that
    /// component's presence alone.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDestroyed {
        get {
            if (_matcherBattleDestroyed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDestroyed);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // After this assignment, every later read of BattleDestroyed returns this same
                // instance.
                _matcherBattleDestroyed = matcher;
            }

            return _matcherBattleDestroyed;
        }
    }

    /// <summary>
    /// Matcher for BattleDestroyedListener. An entity holding BattleDestroyed but not this
    /// component does not match it, and the reverse holds as well.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleDestroyedListener {
        get {
            if (_matcherBattleDestroyedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleDestroyedListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleDestroyedListener = matcher;
            }

            // Returns the cached matcher. Like every getter in this class, it never returns null,
            // because the block above fills the field whenever it is empty.
            return _matcherBattleDestroyedListener;
        }
    }
}
