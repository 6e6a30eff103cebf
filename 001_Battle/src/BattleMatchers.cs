public sealed partial class BattleMatcher {

    /// <summary>
    /// Static cache for the matcher below; it stays null until the property is first read, then
    /// holds one instance for the rest of the run.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusShrinkRemovedListener;

    /// <summary>
    /// Matches every entity that holds component index 671, whatever other components it also
    /// carries. Repeated reads return the same object, so no new matcher is allocated on each call.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusShrinkRemovedListener {
        get {
            // The null test makes the construction steps run only on the first read; every later
            // read skips straight to the return.
            if (_matcherBattleUnitStatusShrinkRemovedListener == null) {
                // AllOf hands back an interface type. The cast to the concrete Matcher class is
                // what makes the componentNames field reachable on the next line.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(671);
                // Gives the matcher the lookup's name table, so its text form can show component
                // names instead of bare numbers such as 671. The index passed to AllOf must fall
                // inside that table.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                // Storing the matcher in the static field only after its names are set means a
                // later read never sees a half-built matcher from this path.
                _matcherBattleUnitStatusShrinkRemovedListener = matcher;
            }

            // Returned as the IMatcher interface, so callers can only match with it. Changing
            // componentNames would require the same cast used above.
            return _matcherBattleUnitStatusShrinkRemovedListener;
        }
    }
    /// <summary>
    /// Cache for the single-index matcher on 489, built on first use.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSilence;

    /// <summary>
    /// Index 489 sits far from its RemovedListener counterpart at 672. The two are separate
    /// components and are matched independently, so an entity may hold either one without the
    /// other.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusSilence {
        get {
            if (_matcherBattleUnitStatusSilence == null) {
                // The hard-coded 489 must equal this component's position in
                // BattleComponentsLookup. If the lookup is regenerated with a different order,
                // this number has to follow, or the matcher selects the wrong entities.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(489);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusSilence = matcher;
            }

            return _matcherBattleUnitStatusSilence;
        }
    }
    /// <summary>
    /// Cache for the 672 matcher; like 671 above, this index lies in the upper block that begins at
    /// 671.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSilenceRemovedListener;

    /// <summary>
    /// Single-index matcher on 672. It reacts only to entities holding that exact component, not to
    /// entities holding 489.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusSilenceRemovedListener {
        get {
            if (_matcherBattleUnitStatusSilenceRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(672);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusSilenceRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusSilenceRemovedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSleep;

    /// <summary>
    /// Index 490 comes directly after 489. Consecutive numbers still mean separate components, and
    /// this matcher ignores 489 entirely.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusSleep {
        get {
            if (_matcherBattleUnitStatusSleep == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(490);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusSleep = matcher;
            }

            return _matcherBattleUnitStatusSleep;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSleepRemovedListener;

    /// <summary>
    /// Matches index 673, the next number in the upper block after 672.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusSleepRemovedListener {
        get {
            if (_matcherBattleUnitStatusSleepRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(673);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusSleepRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusSleepRemovedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusStaticImmuneForBoss;

    /// <summary>
    /// Single-index matcher on 491; its cache field above is filled the first time this getter
    /// runs.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusStaticImmuneForBoss {
        get {
            if (_matcherBattleUnitStatusStaticImmuneForBoss == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(491);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusStaticImmuneForBoss = matcher;
            }

            return _matcherBattleUnitStatusStaticImmuneForBoss;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusStun;

    /// <summary>
    /// Matches entities holding index 492; its RemovedListener counterpart below uses 674.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusStun {
        get {
            if (_matcherBattleUnitStatusStun == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(492);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusStun = matcher;
            }

            return _matcherBattleUnitStatusStun;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusStunRemovedListener;

    /// <summary>
    /// Index 674 in the upper block; an entity needs only this component, not 492, to be matched.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusStunRemovedListener {
        get {
            if (_matcherBattleUnitStatusStunRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(674);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusStunRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusStunRemovedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSuperArmor;

    /// <summary>
    /// Matches index 493. The next property, 494, is a separate component, and this matcher does
    /// not require it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusSuperArmor {
        get {
            if (_matcherBattleUnitStatusSuperArmor == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(493);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusSuperArmor = matcher;
            }

            return _matcherBattleUnitStatusSuperArmor;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSuperArmorSubStatusInstEids;

    /// <summary>
    /// Matches only index 494. To select entities that hold both 493 and 494, a new matcher would
    /// be built with AllOf(493, 494) rather than combining these two single-index matchers.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusSuperArmorSubStatusInstEids {
        get {
            if (_matcherBattleUnitStatusSuperArmorSubStatusInstEids == null) {
                // The same cast-then-name steps as the other getters. Skipping the componentNames
                // assignment would not change which entities match; it would only affect how the
                // matcher prints.
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(494);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusSuperArmorSubStatusInstEids = matcher;
            }

            return _matcherBattleUnitStatusSuperArmorSubStatusInstEids;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusTaunt;

    /// <summary>
    /// Single-index matcher on 495, the last of the status run before 496.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusTaunt {
        get {
            if (_matcherBattleUnitStatusTaunt == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(495);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusTaunt = matcher;
            }

            return _matcherBattleUnitStatusTaunt;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusTauntRemovedListener;

    /// <summary>
    /// Matches index 675, the counterpart in the upper block to 495.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitStatusTauntRemovedListener {
        get {
            if (_matcherBattleUnitStatusTauntRemovedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(675);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitStatusTauntRemovedListener = matcher;
            }

            return _matcherBattleUnitStatusTauntRemovedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSyncCameraPosition;

    /// <summary>
    /// Matches index 496. As with every getter here, the first read builds the matcher and later
    /// reads reuse it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitSyncCameraPosition {
        get {
            if (_matcherBattleUnitSyncCameraPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(496);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitSyncCameraPosition = matcher;
            }

            return _matcherBattleUnitSyncCameraPosition;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTeleporter;

    /// <summary>
    /// Single-index matcher on 497.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTeleporter {
        get {
            if (_matcherBattleUnitTeleporter == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(497);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTeleporter = matcher;
            }

            return _matcherBattleUnitTeleporter;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerAggroInterval;

    /// <summary>
    /// Matches index 498; entities are selected by holding this component alone, regardless of any
    /// others they carry.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTimerAggroInterval {
        get {
            if (_matcherBattleUnitTimerAggroInterval == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(498);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTimerAggroInterval = matcher;
            }

            return _matcherBattleUnitTimerAggroInterval;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerAssassinUnitFirstWarpDelay;

    /// <summary>
    /// Single-index matcher on 499, consecutive with 498 but matched independently of it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTimerAssassinUnitFirstWarpDelay {
        get {
            if (_matcherBattleUnitTimerAssassinUnitFirstWarpDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(499);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTimerAssassinUnitFirstWarpDelay = matcher;
            }

            return _matcherBattleUnitTimerAssassinUnitFirstWarpDelay;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerJumpDelay;

    /// <summary>
    /// Matches index 500; the cache field above keeps it for the rest of the run once built.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTimerJumpDelay {
        get {
            if (_matcherBattleUnitTimerJumpDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(500);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTimerJumpDelay = matcher;
            }

            return _matcherBattleUnitTimerJumpDelay;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerReturnJumpDelay;

    /// <summary>
    /// Single-index matcher on 501, next after 500.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTimerReturnJumpDelay {
        get {
            if (_matcherBattleUnitTimerReturnJumpDelay == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(501);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTimerReturnJumpDelay = matcher;
            }

            return _matcherBattleUnitTimerReturnJumpDelay;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTokenParentEid;

    /// <summary>
    /// Matches entities holding index 502.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTokenParentEid {
        get {
            if (_matcherBattleUnitTokenParentEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(502);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTokenParentEid = matcher;
            }

            return _matcherBattleUnitTokenParentEid;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTutoEventProcessed;

    /// <summary>
    /// Single-index matcher on 503.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitTutoEventProcessed {
        get {
            if (_matcherBattleUnitTutoEventProcessed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(503);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitTutoEventProcessed = matcher;
            }

            return _matcherBattleUnitTutoEventProcessed;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitURYUBounceAttackBonus;

    /// <summary>
    /// Index 504 is lower than the 505 used by the next property, so numeric order here does not
    /// follow the order of these two names.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitURYUBounceAttackBonus {
        get {
            if (_matcherBattleUnitURYUBounceAttackBonus == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(504);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitURYUBounceAttackBonus = matcher;
            }

            return _matcherBattleUnitURYUBounceAttackBonus;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitURYUBounceAttack;

    /// <summary>
    /// Matches index 505 only. Entities holding 504 without 505 are not selected.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitURYUBounceAttack {
        get {
            if (_matcherBattleUnitURYUBounceAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(505);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitURYUBounceAttack = matcher;
            }

            return _matcherBattleUnitURYUBounceAttack;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitUsingNormalAttack;

    /// <summary>
    /// Single-index matcher on 506.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitUsingNormalAttack {
        get {
            if (_matcherBattleUnitUsingNormalAttack == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(506);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitUsingNormalAttack = matcher;
            }

            return _matcherBattleUnitUsingNormalAttack;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitUsingSkill;

    /// <summary>
    /// Matches index 507, consecutive with 506 but a distinct component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitUsingSkill {
        get {
            if (_matcherBattleUnitUsingSkill == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(507);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitUsingSkill = matcher;
            }

            return _matcherBattleUnitUsingSkill;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitWorldEid;

    /// <summary>
    /// Single-index matcher on 508.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitWorldEid {
        get {
            if (_matcherBattleUnitWorldEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(508);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitWorldEid = matcher;
            }

            return _matcherBattleUnitWorldEid;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitYUSNATimerEnhanceBuff;

    /// <summary>
    /// Index 509 is the highest in this run; the next View matchers restart at 543 and in the upper
    /// block.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleUnitYUSNATimerEnhanceBuff {
        get {
            if (_matcherBattleUnitYUSNATimerEnhanceBuff == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(509);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleUnitYUSNATimerEnhanceBuff = matcher;
            }

            return _matcherBattleUnitYUSNATimerEnhanceBuff;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewAnyEffectDataListener;

    /// <summary>
    /// Matches index 676, placed in the upper block with the other listener-style names rather than
    /// next to 544.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewAnyEffectDataListener {
        get {
            if (_matcherBattleViewAnyEffectDataListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(676);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewAnyEffectDataListener = matcher;
            }

            return _matcherBattleViewAnyEffectDataListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewAnyEffectGroupListener;

    /// <summary>
    /// Single-index matcher on 677; its plain counterpart below uses 545.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewAnyEffectGroupListener {
        get {
            if (_matcherBattleViewAnyEffectGroupListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(677);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewAnyEffectGroupListener = matcher;
            }

            return _matcherBattleViewAnyEffectGroupListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewAnyUnitBodyEffectListener;

    /// <summary>
    /// Matches index 678; the UnitBodyEffect matcher further down uses 548.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewAnyUnitBodyEffectListener {
        get {
            if (_matcherBattleViewAnyUnitBodyEffectListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(678);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewAnyUnitBodyEffectListener = matcher;
            }

            return _matcherBattleViewAnyUnitBodyEffectListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewDispelHappened;

    /// <summary>
    /// Index 543 follows a gap after 509. Numbers in between belong to components not matched here,
    /// so they must not be reused for a new matcher without checking the lookup.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewDispelHappened {
        get {
            if (_matcherBattleViewDispelHappened == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(543);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewDispelHappened = matcher;
            }

            return _matcherBattleViewDispelHappened;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewDispelHappenedListener;

    /// <summary>
    /// Matches index 679, separate from the 543 above. An entity may hold either one without the
    /// other.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewDispelHappenedListener {
        get {
            if (_matcherBattleViewDispelHappenedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(679);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewDispelHappenedListener = matcher;
            }

            return _matcherBattleViewDispelHappenedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewEffectData;

    /// <summary>
    /// Single-index matcher on 544; entities holding only 676 are not selected by it.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewEffectData {
        get {
            if (_matcherBattleViewEffectData == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(544);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewEffectData = matcher;
            }

            return _matcherBattleViewEffectData;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewEffectGroup;

    /// <summary>
    /// Matches index 545.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewEffectGroup {
        get {
            if (_matcherBattleViewEffectGroup == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(545);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewEffectGroup = matcher;
            }

            return _matcherBattleViewEffectGroup;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewIncidentGoldHPStep;

    /// <summary>
    /// Single-index matcher on 546.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewIncidentGoldHPStep {
        get {
            if (_matcherBattleViewIncidentGoldHPStep == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(546);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewIncidentGoldHPStep = matcher;
            }

            return _matcherBattleViewIncidentGoldHPStep;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewRecoveryHappened;

    /// <summary>
    /// Matches index 547; the RemovedListener-style counterpart below is 680.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewRecoveryHappened {
        get {
            if (_matcherBattleViewRecoveryHappened == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(547);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewRecoveryHappened = matcher;
            }

            return _matcherBattleViewRecoveryHappened;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewRecoveryHappenedListener;

    /// <summary>
    /// Single-index matcher on 680 in the upper block.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewRecoveryHappenedListener {
        get {
            if (_matcherBattleViewRecoveryHappenedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(680);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewRecoveryHappenedListener = matcher;
            }

            return _matcherBattleViewRecoveryHappenedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewUnitBodyEffect;

    /// <summary>
    /// Matches index 548.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleViewUnitBodyEffect {
        get {
            if (_matcherBattleViewUnitBodyEffect == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(548);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleViewUnitBodyEffect = matcher;
            }

            return _matcherBattleViewUnitBodyEffect;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleWardAuraEid;

    /// <summary>
    /// Single-index matcher on 549; the next property, 550, is a separate component and is not
    /// required here.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleWardAuraEid {
        get {
            if (_matcherBattleWardAuraEid == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(549);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleWardAuraEid = matcher;
            }

            return _matcherBattleWardAuraEid;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherBattleWard;

    /// <summary>
    /// Matches index 550, the last of the lower View and Ward run.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> BattleWard {
        get {
            if (_matcherBattleWard == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(550);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherBattleWard = matcher;
            }

            return _matcherBattleWard;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherDontDestroyOnReset;

    /// <summary>
    /// Matches index 681. From here on, every matcher in the file draws its index from the
    /// consecutive run 681 to 695.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> DontDestroyOnReset {
        get {
            if (_matcherDontDestroyOnReset == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(681);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherDontDestroyOnReset = matcher;
            }

            return _matcherDontDestroyOnReset;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherFollowPosition;

    /// <summary>
    /// Single-index matcher on 682.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> FollowPosition {
        get {
            if (_matcherFollowPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(682);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherFollowPosition = matcher;
            }

            return _matcherFollowPosition;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherId;

    /// <summary>
    /// Matches entities holding index 683; a type's own Id property and this static one are
    /// unrelated members.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> Id {
        get {
            if (_matcherId == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(683);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherLastPosition;

    /// <summary>
    /// Single-index matcher on 684, separate from the Position matcher at 686.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> LastPosition {
        get {
            if (_matcherLastPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(684);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherLastPosition = matcher;
            }

            return _matcherLastPosition;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherOverrideSpeed;

    /// <summary>
    /// Matches index 685; TimerOverrideSpeed at 692 is a different component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> OverrideSpeed {
        get {
            if (_matcherOverrideSpeed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(685);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherOverrideSpeed = matcher;
            }

            return _matcherOverrideSpeed;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherPosition;

    /// <summary>
    /// Single-index matcher on 686. PositionListener at 687 is matched independently, so an entity
    /// with only 686 is selected here but not there.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> Position {
        get {
            if (_matcherPosition == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(686);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherPositionListener;

    /// <summary>
    /// Matches index 687 only.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> PositionListener {
        get {
            if (_matcherPositionListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(687);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherPositionListener = matcher;
            }

            return _matcherPositionListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherReadyToDeactivate;

    /// <summary>
    /// Single-index matcher on 688.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> ReadyToDeactivate {
        get {
            if (_matcherReadyToDeactivate == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(688);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherReadyToDeactivate = matcher;
            }

            return _matcherReadyToDeactivate;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherSpeed;

    /// <summary>
    /// Matches index 689; SpeedListener at 690 and YAxisSpeed at 695 are separate components.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> Speed {
        get {
            if (_matcherSpeed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(689);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherSpeed = matcher;
            }

            return _matcherSpeed;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherSpeedListener;

    /// <summary>
    /// Single-index matcher on 690.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> SpeedListener {
        get {
            if (_matcherSpeedListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(690);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherSpeedListener = matcher;
            }

            return _matcherSpeedListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherTimer;

    /// <summary>
    /// Matches index 691, distinct from TimerOverrideSpeed at 692.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> Timer {
        get {
            if (_matcherTimer == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(691);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherTimer = matcher;
            }

            return _matcherTimer;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherTimerOverrideSpeed;

    /// <summary>
    /// Single-index matcher on 692.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> TimerOverrideSpeed {
        get {
            if (_matcherTimerOverrideSpeed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(692);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherTimerOverrideSpeed = matcher;
            }

            return _matcherTimerOverrideSpeed;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherVisible;

    /// <summary>
    /// Matches index 693; VisibleListener at 694 is a separate component.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> Visible {
        get {
            if (_matcherVisible == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(693);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherVisible = matcher;
            }

            return _matcherVisible;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherVisibleListener;

    /// <summary>
    /// Single-index matcher on 694.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> VisibleListener {
        get {
            if (_matcherVisibleListener == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(694);
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherVisibleListener = matcher;
            }

            return _matcherVisibleListener;
        }
    }
    static Entitas.IMatcher<BattleEntity> _matcherYAxisSpeed;

    /// <summary>
    /// Matches index 695, the highest index used in this file; it must still be below the length of
    /// BattleComponentsLookup.componentNames assigned on the lines that follow.
    /// </summary>
    public static Entitas.IMatcher<BattleEntity> YAxisSpeed {
        get {
            if (_matcherYAxisSpeed == null) {
                var matcher = (Entitas.Matcher<BattleEntity>)Entitas.Matcher<BattleEntity>.AllOf(695);
                // The same name-table assignment as every getter above; the shared array is
                // referenced here, not rebuilt per matcher.
                matcher.componentNames = BattleComponentsLookup.componentNames;
                _matcherYAxisSpeed = matcher;
            }

            // After the first read, this line alone runs for every later read, returning the
            // cached matcher.
            return _matcherYAxisSpeed;
        }
    }
}
