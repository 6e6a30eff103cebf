public sealed partial class BattleMatcher {

    /// <summary>
    /// Lazily builds and caches a matcher for entities that hold the BattleAttackCustomCCEffect
    /// component; the backing field starts null, so the first read builds the matcher and every
    /// later read returns that same instance.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackCustomCCEffect {
        get {
            if (_matcherBattleAttackCustomCCEffect == null) {
                // AllOf with one component index matches any entity that has that component,
                // whatever other components it also carries. The cast to the concrete Matcher type
                // is needed because AllOf returns an interface that has no componentNames member.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackCustomCCEffect);
                // Gives the matcher the lookup's name table so that its text form and error
                // messages can show component names instead of bare integer indices. Array
                // assignment copies only the reference, so the matcher and the lookup share one
                // table.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // The field is assigned only after the names are set, so no later read can get a
                // matcher whose names are still unset.
                _matcherBattleAttackCustomCCEffect = matcher;
            }

            // Two reads in a row cost one allocation: the first finds the field null, builds and
            // stores the matcher, and the second skips the branch and returns the stored
            // reference, so callers can compare results by reference.
            return _matcherBattleAttackCustomCCEffect;
        }
    }

    /// <summary>
    /// Cached single-component matcher for BattleAttackCustomFollowFireProjectile. It is built only
    /// on first access, so classes that never read it never allocate it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackCustomFollowFireProjectile {
        get {
            if (_matcherBattleAttackCustomFollowFireProjectile == null) {
                // The index comes from BattleComponentsLookup, so this matcher stays tied to
                // whatever slot that lookup assigns to the component; a matcher built with a raw
                // integer would not follow that slot if it changed.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackCustomFollowFireProjectile);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackCustomFollowFireProjectile = matcher;
            }

            return _matcherBattleAttackCustomFollowFireProjectile;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackCustomStartBone. The returned instance is shared by every
    /// caller, so changing its componentNames or other settings would affect every group or query
    /// that uses it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackCustomStartBone {
        get {
            if (_matcherBattleAttackCustomStartBone == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackCustomStartBone);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackCustomStartBone = matcher;
            }

            return _matcherBattleAttackCustomStartBone;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackCustomStartPos. An entity that has this component and, say,
    /// three others still matches, because AllOf only checks that the listed index is present.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackCustomStartPos {
        get {
            if (_matcherBattleAttackCustomStartPos == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackCustomStartPos);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // Storing the instance here is what makes the next read return early.
                _matcherBattleAttackCustomStartPos = matcher;
            }

            return _matcherBattleAttackCustomStartPos;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackDamageDivider. Because it holds exactly one index, it can
    /// also be fed into a composite Matcher.AllOf, AnyOf or NoneOf call that merges the indices of
    /// several single-index matchers.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackDamageDivider {
        get {
            if (_matcherBattleAttackDamageDivider == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackDamageDivider);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackDamageDivider = matcher;
            }

            return _matcherBattleAttackDamageDivider;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackDebuffBonusDamage, built by the same null-check pattern: the
    /// field is tested, filled once, then returned.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackDebuffBonusDamage {
        get {
            if (_matcherBattleAttackDebuffBonusDamage == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackDebuffBonusDamage);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackDebuffBonusDamage = matcher;
            }

            return _matcherBattleAttackDebuffBonusDamage;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackDisarm. The result depends only on the component index, so
    /// building it later rather than earlier gives the same matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackDisarm {
        get {
            if (_matcherBattleAttackDisarm == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackDisarm);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackDisarm = matcher;
            }

            return _matcherBattleAttackDisarm;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackDispel; an entity without this component never matches, even
    /// if it holds every other component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackDispel {
        get {
            if (_matcherBattleAttackDispel == null) {
                // AllOf receives a single index here, so this is the narrowest possible filter:
                // one required component and no excluded ones.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackDispel);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackDispel = matcher;
            }

            return _matcherBattleAttackDispel;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackDodged; the null test is the only guard, so if the field were
    /// ever set back to null the next read would simply build a new matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackDodged {
        get {
            if (_matcherBattleAttackDodged == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackDodged);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackDodged = matcher;
            }

            return _matcherBattleAttackDodged;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackDotPoisonBonusDamage; reads after the first do no allocation
    /// and no lookup access.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackDotPoisonBonusDamage {
        get {
            if (_matcherBattleAttackDotPoisonBonusDamage == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackDotPoisonBonusDamage);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackDotPoisonBonusDamage = matcher;
            }

            return _matcherBattleAttackDotPoisonBonusDamage;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackEnlarge, built on demand and then reused for the rest of the
    /// process.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackEnlarge {
        get {
            if (_matcherBattleAttackEnlarge == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackEnlarge);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackEnlarge = matcher;
            }

            return _matcherBattleAttackEnlarge;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackFear. Like its neighbours, it requires only this one
    /// component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackFear {
        get {
            if (_matcherBattleAttackFear == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackFear);
                // Without this assignment the matcher would still filter correctly; the names only
                // affect how the matcher describes itself.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackFear = matcher;
            }

            return _matcherBattleAttackFear;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackForceCreateMissile; the cast here cannot fail for a plain
    /// AllOf call, since AllOf builds the concrete Matcher type that is being cast to.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackForceCreateMissile {
        get {
            if (_matcherBattleAttackForceCreateMissile == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackForceCreateMissile);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackForceCreateMissile = matcher;
            }

            return _matcherBattleAttackForceCreateMissile;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackGlowEffect, returning the same reference on every read once
    /// built.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackGlowEffect {
        get {
            if (_matcherBattleAttackGlowEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackGlowEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackGlowEffect = matcher;
            }

            return _matcherBattleAttackGlowEffect;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackGroup. BattleAttackGroupEid below has its own index and its
    /// own cached matcher, so an entity can match one without matching the other.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackGroup {
        get {
            if (_matcherBattleAttackGroup == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackGroup);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackGroup = matcher;
            }

            return _matcherBattleAttackGroup;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackGroupEid. It matches on this index alone, independently of
    /// the BattleAttackGroup matcher above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackGroupEid {
        get {
            if (_matcherBattleAttackGroupEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackGroupEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackGroupEid = matcher;
            }

            return _matcherBattleAttackGroupEid;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackHANNAHTypeCNormal. The property name mirrors the lookup entry
    /// exactly, so renaming one without the other breaks the build rather than the match.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackHANNAHTypeCNormal {
        get {
            if (_matcherBattleAttackHANNAHTypeCNormal == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackHANNAHTypeCNormal);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackHANNAHTypeCNormal = matcher;
            }

            return _matcherBattleAttackHANNAHTypeCNormal;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackHILLStun. It is separate from the BattleAttackStun matcher
    /// further down: each checks its own component index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackHILLStun {
        get {
            if (_matcherBattleAttackHILLStun == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackHILLStun);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackHILLStun = matcher;
            }

            return _matcherBattleAttackHILLStun;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackHitSound, using the same lazy build as the rest of the class.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackHitSound {
        get {
            if (_matcherBattleAttackHitSound == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackHitSound);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackHitSound = matcher;
            }

            return _matcherBattleAttackHitSound;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackIgnoreDef; BattleBaseStatADIgnoreDef later in the class uses
    /// a different index, so the two matchers select different entities.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackIgnoreDef {
        get {
            if (_matcherBattleAttackIgnoreDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackIgnoreDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackIgnoreDef = matcher;
            }

            return _matcherBattleAttackIgnoreDef;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackLogicExtension. BattleAttackViewExtension has its own
    /// matcher, and an entity holding both matches each of them.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackLogicExtension {
        get {
            if (_matcherBattleAttackLogicExtension == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackLogicExtension);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackLogicExtension = matcher;
            }

            return _matcherBattleAttackLogicExtension;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackMaxHPProportionDmg, filled on first read and returned
    /// unchanged afterwards.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackMaxHPProportionDmg {
        get {
            if (_matcherBattleAttackMaxHPProportionDmg == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackMaxHPProportionDmg);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackMaxHPProportionDmg = matcher;
            }

            return _matcherBattleAttackMaxHPProportionDmg;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackMode. Reading it before any entity exists is fine, because
    /// building it touches only the static lookup.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackMode {
        get {
            if (_matcherBattleAttackMode == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackMode);
                // The name table is shared by every matcher in this class, so a change to it would
                // show up in all of their descriptions.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackMode = matcher;
            }

            return _matcherBattleAttackMode;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackProtector, requiring that single component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackProtector {
        get {
            if (_matcherBattleAttackProtector == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackProtector);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackProtector = matcher;
            }

            return _matcherBattleAttackProtector;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackPuppet, built once from its lookup index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackPuppet {
        get {
            if (_matcherBattleAttackPuppet == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackPuppet);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackPuppet = matcher;
            }

            return _matcherBattleAttackPuppet;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackPushUnit. The first read pays the cost of AllOf and the cast,
    /// and each later read is one field check.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackPushUnit {
        get {
            if (_matcherBattleAttackPushUnit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackPushUnit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackPushUnit = matcher;
            }

            return _matcherBattleAttackPushUnit;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackRecovery, following the same null check, build and store
    /// order.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackRecovery {
        get {
            if (_matcherBattleAttackRecovery == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackRecovery);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackRecovery = matcher;
            }

            return _matcherBattleAttackRecovery;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackShackle, a single-index AllOf filter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackShackle {
        get {
            if (_matcherBattleAttackShackle == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackShackle);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackShackle = matcher;
            }

            return _matcherBattleAttackShackle;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackShrink. It is unrelated to BattleAttackEnlarge above, since
    /// each uses its own index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackShrink {
        get {
            if (_matcherBattleAttackShrink == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackShrink);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackShrink = matcher;
            }

            return _matcherBattleAttackShrink;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackSilence, returned as the interface type so callers cannot
    /// reach componentNames without casting.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackSilence {
        get {
            if (_matcherBattleAttackSilence == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackSilence);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackSilence = matcher;
            }

            return _matcherBattleAttackSilence;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackSleep, lazily created and shared.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackSleep {
        get {
            if (_matcherBattleAttackSleep == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackSleep);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackSleep = matcher;
            }

            return _matcherBattleAttackSleep;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackStun; an entity with only BattleAttackHILLStun does not match
    /// it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackStun {
        get {
            if (_matcherBattleAttackStun == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackStun);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackStun = matcher;
            }

            return _matcherBattleAttackStun;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackTaunt, one index and no exclusions.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackTaunt {
        get {
            if (_matcherBattleAttackTaunt == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackTaunt);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackTaunt = matcher;
            }

            return _matcherBattleAttackTaunt;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackTriggerActiveSkillBuff, built on first access.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackTriggerActiveSkillBuff {
        get {
            if (_matcherBattleAttackTriggerActiveSkillBuff == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackTriggerActiveSkillBuff);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackTriggerActiveSkillBuff = matcher;
            }

            return _matcherBattleAttackTriggerActiveSkillBuff;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackUnitHitEffect. The names set a few lines down only matter
    /// when the matcher is printed or reported.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackUnitHitEffect {
        get {
            if (_matcherBattleAttackUnitHitEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackUnitHitEffect);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackUnitHitEffect = matcher;
            }

            return _matcherBattleAttackUnitHitEffect;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackVamp, reused after the first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackVamp {
        get {
            if (_matcherBattleAttackVamp == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackVamp);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackVamp = matcher;
            }

            return _matcherBattleAttackVamp;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackViewExtension, separate from the BattleAttackLogicExtension
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackViewExtension {
        get {
            if (_matcherBattleAttackViewExtension == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackViewExtension);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackViewExtension = matcher;
            }

            return _matcherBattleAttackViewExtension;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAttackerInfo. Note the spelling "Attacker"; it is a different
    /// lookup entry from the BattleAttack names above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAttackerInfo {
        get {
            if (_matcherBattleAttackerInfo == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAttackerInfo);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAttackerInfo = matcher;
            }

            return _matcherBattleAttackerInfo;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAuraEid, following the same lazy pattern.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAuraEid {
        get {
            if (_matcherBattleAuraEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAuraEid);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAuraEid = matcher;
            }

            return _matcherBattleAuraEid;
        }
    }

    /// <summary>
    /// Cached matcher for BattleAutoTargetChangeAttack, matching on that single index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleAutoTargetChangeAttack {
        get {
            if (_matcherBattleAutoTargetChangeAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleAutoTargetChangeAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleAutoTargetChangeAttack = matcher;
            }

            return _matcherBattleAutoTargetChangeAttack;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorAttack. The Listener, State and StateListener entries
    /// below each have their own index, so each needs its own matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorAttack {
        get {
            if (_matcherBattleBEATRICEAnchorAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorAttack);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorAttack = matcher;
            }

            return _matcherBattleBEATRICEAnchorAttack;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorAttackListener, independent of the
    /// BattleBEATRICEAnchorAttack matcher just above.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorAttackListener {
        get {
            if (_matcherBattleBEATRICEAnchorAttackListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorAttackListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorAttackListener = matcher;
            }

            return _matcherBattleBEATRICEAnchorAttackListener;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorAttackState. An entity holding both the State and
    /// StateListener components matches both matchers.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorAttackState {
        get {
            if (_matcherBattleBEATRICEAnchorAttackState == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorAttackState);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorAttackState = matcher;
            }

            return _matcherBattleBEATRICEAnchorAttackState;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorAttackStateListener, with one index and built once.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorAttackStateListener {
        get {
            if (_matcherBattleBEATRICEAnchorAttackStateListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorAttackStateListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorAttackStateListener = matcher;
            }

            return _matcherBattleBEATRICEAnchorAttackStateListener;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorAttackTargetDodged. It is distinct from
    /// BattleAttackDodged, since the two use different lookup indices.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorAttackTargetDodged {
        get {
            if (_matcherBattleBEATRICEAnchorAttackTargetDodged == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorAttackTargetDodged);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorAttackTargetDodged = matcher;
            }

            return _matcherBattleBEATRICEAnchorAttackTargetDodged;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorShotHitInterpolate. The Listener variant below is
    /// matched separately.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorShotHitInterpolate {
        get {
            if (_matcherBattleBEATRICEAnchorShotHitInterpolate == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorShotHitInterpolate);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorShotHitInterpolate = matcher;
            }

            return _matcherBattleBEATRICEAnchorShotHitInterpolate;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBEATRICEAnchorShotHitInterpolateListener, lazily built like the
    /// rest.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBEATRICEAnchorShotHitInterpolateListener {
        get {
            if (_matcherBattleBEATRICEAnchorShotHitInterpolateListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBEATRICEAnchorShotHitInterpolateListener);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBEATRICEAnchorShotHitInterpolateListener = matcher;
            }

            return _matcherBattleBEATRICEAnchorShotHitInterpolateListener;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBackground, a plain single-component filter.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBackground {
        get {
            if (_matcherBattleBackground == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBackground);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBackground = matcher;
            }

            return _matcherBattleBackground;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADAmp. It is declared before BattleBaseStatAD, but each
    /// property is independent, so declaration order has no effect on behaviour.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADAmp {
        get {
            if (_matcherBattleBaseStatADAmp == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADAmp);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADAmp = matcher;
            }

            return _matcherBattleBaseStatADAmp;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatAD. An entity holding only BattleBaseStatADAmp does not
    /// match, because the two use different indices.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAD {
        get {
            if (_matcherBattleBaseStatAD == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAD);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAD = matcher;
            }

            return _matcherBattleBaseStatAD;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADDef, built on first read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADDef {
        get {
            if (_matcherBattleBaseStatADDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADDef = matcher;
            }

            return _matcherBattleBaseStatADDef;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADDmgReduce; the AP counterpart near the end of the class
    /// is a separate matcher.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADDmgReduce {
        get {
            if (_matcherBattleBaseStatADDmgReduce == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADDmgReduce);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADDmgReduce = matcher;
            }

            return _matcherBattleBaseStatADDmgReduce;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADDod, one index.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADDod {
        get {
            if (_matcherBattleBaseStatADDod == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADDod);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADDod = matcher;
            }

            return _matcherBattleBaseStatADDod;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADHit, reused after creation.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADHit {
        get {
            if (_matcherBattleBaseStatADHit == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADHit);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADHit = matcher;
            }

            return _matcherBattleBaseStatADHit;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADIgnoreDef, separate from BattleAttackIgnoreDef.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADIgnoreDef {
        get {
            if (_matcherBattleBaseStatADIgnoreDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADIgnoreDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADIgnoreDef = matcher;
            }

            return _matcherBattleBaseStatADIgnoreDef;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADPene, built lazily.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADPene {
        get {
            if (_matcherBattleBaseStatADPene == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADPene);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADPene = matcher;
            }

            return _matcherBattleBaseStatADPene;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatADRes, one required component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatADRes {
        get {
            if (_matcherBattleBaseStatADRes == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatADRes);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatADRes = matcher;
            }

            return _matcherBattleBaseStatADRes;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatAPAmp. Like its AD counterpart, it is declared before the
    /// base AP matcher, with no dependence between them.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPAmp {
        get {
            if (_matcherBattleBaseStatAPAmp == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPAmp);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAPAmp = matcher;
            }

            return _matcherBattleBaseStatAPAmp;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatAP, matching only entities that carry that exact component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAP {
        get {
            if (_matcherBattleBaseStatAP == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAP);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAP = matcher;
            }

            return _matcherBattleBaseStatAP;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatAPDef, built the first time it is read.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPDef {
        get {
            if (_matcherBattleBaseStatAPDef == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPDef);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAPDef = matcher;
            }

            return _matcherBattleBaseStatAPDef;
        }
    }

    /// <summary>
    /// Cached matcher for BattleBaseStatAPDmgReduce, the last in this part of the class. It follows
    /// the same order as all the others: check for null, build with AllOf, cast, attach names,
    /// store, return.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleBaseStatAPDmgReduce {
        get {
            if (_matcherBattleBaseStatAPDmgReduce == null) {
                // Fetching the index through BattleComponentsLookup keeps this matcher in step
                // with the index that the lookup assigns to BattleBaseStatAPDmgReduce.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(BattleComponentsLookup.BattleBaseStatAPDmgReduce);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleBaseStatAPDmgReduce = matcher;
            }

            // After the first read this returns the stored reference, so repeated queries for this
            // component reuse one matcher instance.
            return _matcherBattleBaseStatAPDmgReduce;
        }
    }
}
