/*
 * Gathers the battle context's event systems into a single Entitas Feature so they are initialized
 * and executed as one unit. The constructor builds 132 systems, hands each the same
 * IContext<BattleEntity>, and adds them in a fixed sequence. A Feature runs its children in
 * insertion order on every Execute, so this list is also the order in which their notifications go
 * out within one pass. The sequence mostly follows the event names alphabetically, with the
 * position, speed and visibility systems near the end and the destroyed system added last.
 */
using Entitas;

/// <summary>
/// Holds no state of its own beyond the child systems that the Feature base collects through Add.
/// </summary>
public sealed class BattleEventSystems : Feature {

    /// <summary>
    /// The context is not checked for null; whatever is passed goes unchanged to every child
    /// constructor, so all 132 systems observe the same context instance.
    /// </summary>
    public BattleEventSystems(Entitas.IContext<BattleEntity> context) : base() {
        // The thirteen active-skill systems come first, so in each pass their listeners hear of
        // active-skill changes before any asset, unit or deck listener does.
        Add(new BattleActiveSkillAnyAccumHPEventSystem(context));
        Add(new BattleActiveSkillAnyAuraEventSystem(context));
        Add(new BattleActiveSkillAnyBuffDebuffInstEventSystem(context));
        Add(new BattleActiveSkillAnyDmgAccEventSystem(context));
        Add(new BattleActiveSkillAnyDmgImmuneEventSystem(context));
        Add(new BattleActiveSkillAnyDmgRestoreEventSystem(context));
        Add(new BattleActiveSkillAnyDotDamageEventSystem(context));
        Add(new BattleActiveSkillAnyDotHealEventSystem(context));
        Add(new BattleActiveSkillAnyDotRemoveBleedEventSystem(context));
        Add(new BattleActiveSkillAnyDotRemoveBuffEventSystem(context));
        Add(new BattleActiveSkillAnyDotRemoveBurnEventSystem(context));
        Add(new BattleActiveSkillAnyDotRemoveDebuffEventSystem(context));
        Add(new BattleActiveSkillAnyDotRemovePoisonEventSystem(context));
        Add(new BattleAnyAssetEventSystem(context));
        // The three BEATRICE anchor systems stay adjacent in the order AnchorAttack,
        // AnchorAttackState, AnchorShotHitInterpolate, which fixes their relative notification
        // order.
        Add(new BattleBEATRICEAnchorAttackEventSystem(context));
        Add(new BattleBEATRICEAnchorAttackStateEventSystem(context));
        Add(new BattleBEATRICEAnchorShotHitInterpolateEventSystem(context));
        // BattleCurHPEventSystem is added well before BattleFinalStatHPEventSystem and the shield
        // HP systems, so within one pass current-HP listeners are told first.
        Add(new BattleCurHPEventSystem(context));
        Add(new BattleCurveFireAttackEventSystem(context));
        Add(new BattleCurveFireHealEventSystem(context));
        // Eight deck systems run back to back, from field membership through the cooldown timers
        // and unit data to the global join cooldown.
        Add(new BattleDeckAnyInFieldUnitsEventSystem(context));
        Add(new BattleDeckAnyOutFieldUnitsEventSystem(context));
        Add(new BattleDeckAnyTimerJoinCooltimeEventSystem(context));
        Add(new BattleDeckAnyTimerSkillCooltimeEventSystem(context));
        Add(new BattleDeckAnyUnitEventSystem(context));
        Add(new BattleDeckAnyUnitHPEventSystem(context));
        Add(new BattleDeckAnyUnitMaxHPEventSystem(context));
        Add(new BattleDeckAnyUserTimerGlobalJoinCooltimeEventSystem(context));
        Add(new BattleDropFireAttackEventSystem(context));
        Add(new BattleEventAnyDamageNumEventSystem(context));
        Add(new BattleEventAnyGlobalSkillFinishedEventSystem(context));
        Add(new BattleEventAnyGlobalSkillTriggeredEventSystem(context));
        Add(new BattleEventGlowEventSystem(context));
        // The per-unit event block starts here; each of the sixteen statuses that has a
        // BattleUnitStatus...Removed system below (Airborne through Taunt) gets its
        // BattleEventUnit system in this block first, so within a pass its event listeners are
        // notified before its removal listeners.
        Add(new BattleEventUnitAirborneEventSystem(context));
        Add(new BattleEventUnitAnimCommandEventSystem(context));
        Add(new BattleEventUnitAssassinMovedEventSystem(context));
        Add(new BattleEventUnitBanishEventSystem(context));
        Add(new BattleEventUnitCharmEventSystem(context));
        Add(new BattleEventUnitCurseEventSystem(context));
        Add(new BattleEventUnitDisarmEventSystem(context));
        // Gen systems are added ahead of their Remove counterparts for DmgAcc and DmgRestore, and
        // likewise later for Persevere and Protector, so a Gen notification precedes a Remove one
        // when both are pending in the same pass.
        Add(new BattleEventUnitDmgAccGenEventSystem(context));
        Add(new BattleEventUnitDmgAccRemoveEventSystem(context));
        Add(new BattleEventUnitDmgRestoreGenEventSystem(context));
        Add(new BattleEventUnitDmgRestoreRemoveEventSystem(context));
        Add(new BattleEventUnitDodgeEventSystem(context));
        Add(new BattleEventUnitEnlargeEventSystem(context));
        Add(new BattleEventUnitFearEventSystem(context));
        Add(new BattleEventUnitGrabbedEventSystem(context));
        Add(new BattleEventUnitHILLStunEventSystem(context));
        Add(new BattleEventUnitHILLStunFailedEventSystem(context));
        Add(new BattleEventUnitHitEffectEventSystem(context));
        Add(new BattleEventUnitImmuneCCEventSystem(context));
        Add(new BattleEventUnitMissEventSystem(context));
        Add(new BattleEventUnitPersevereGenEventSystem(context));
        Add(new BattleEventUnitPersevereRemoveEventSystem(context));
        Add(new BattleEventUnitProtectorGenEventSystem(context));
        Add(new BattleEventUnitProtectorHitEventSystem(context));
        Add(new BattleEventUnitProtectorRemoveEventSystem(context));
        Add(new BattleEventUnitPuppetEventSystem(context));
        Add(new BattleEventUnitShackleEventSystem(context));
        Add(new BattleEventUnitShrinkEventSystem(context));
        Add(new BattleEventUnitSilenceEventSystem(context));
        Add(new BattleEventUnitSleepEventSystem(context));
        Add(new BattleEventUnitSoundEffectEventSystem(context));
        Add(new BattleEventUnitStunEventSystem(context));
        Add(new BattleEventUnitTauntEventSystem(context));
        Add(new BattleFaceDirEventSystem(context));
        Add(new BattleFinalStatHPEventSystem(context));
        Add(new BattleFiredMissileEventSystem(context));
        Add(new BattleFixedDestinationMissileEventSystem(context));
        Add(new BattleFollowFireAttackEventSystem(context));
        Add(new BattleHelenaAttackEventSystem(context));
        Add(new BattleLoggerAnyDataEventSystem(context));
        Add(new BattleMeleeAttackEventSystem(context));
        Add(new BattleMissileResultEventSystem(context));
        Add(new BattleParentUnitDOPEEidEventSystem(context));
        // This Any-prefixed system is placed as if the prefix were absent: Penetration sorts
        // between ParentUnit and Portal. ProtectorInst, SplashAttack, TimerInci and
        // UnitAnyPortalHP below are slotted the same way, so look them up by the rest of their
        // names when adding a neighbour.
        Add(new BattleAnyPenetrationAttackEventSystem(context));
        Add(new BattlePortalStateTransitionEventSystem(context));
        Add(new BattleAnyProtectorInstEventSystem(context));
        Add(new BattleProxyAnyJoinUnitEventSystem(context));
        Add(new BattleProxyAnySwapUnitEventSystem(context));
        Add(new BattleSoundAnyEffectEventSystem(context));
        Add(new BattleAnySplashAttackEventSystem(context));
        Add(new BattleSubUnitDOPEEidEventSystem(context));
        Add(new BattleTestAnyEffectiveAreaEventSystem(context));
        Add(new BattleAnyTimerInciEsncEnemySpawnListGenEventSystem(context));
        // Unit rate, combat-state and per-character systems follow, all added after the attack and
        // missile systems so their notifications come later in each pass.
        Add(new BattleUnitAtkSpeedRateEventSystem(context));
        Add(new BattleUnitCombatStateD9DiggingEventSystem(context));
        Add(new BattleUnitCombatStateJumpEventSystem(context));
        Add(new BattleUnitCombatStateScarecrowEventSystem(context));
        Add(new BattleUnitCombatStateTransitionEventSystem(context));
        Add(new BattleUnitD9ReturnPositionEventSystem(context));
        Add(new BattleUnitKATEStackCountEventSystem(context));
        Add(new BattleUnitMORIHWAEventWardPlacedEventSystem(context));
        Add(new BattleUnitMoveSpeedRateEventSystem(context));
        Add(new BattleUnitPassiveEffectAnyActiveTypeEventSystem(context));
        Add(new BattleUnitAnyPortalHPEventSystem(context));
        Add(new BattleUnitSHI_YANNormalAttackDeliverRemovedEventSystem(context));
        Add(new BattleUnitShieldEIDsEventSystem(context));
        Add(new BattleUnitShieldTotalCurHPEventSystem(context));
        Add(new BattleUnitShieldTotalMaxHPEventSystem(context));
        Add(new BattleUnitSkillSpeedRateEventSystem(context));
        // The five unit-state systems (Appear, Dead, Init, Retreat, Transition) run after every
        // BattleEventUnit system, so a state change is reported after that pass's unit status and
        // combat events.
        Add(new BattleUnitStateAnyAppearEventSystem(context));
        Add(new BattleUnitStateAnyDeadEventSystem(context));
        Add(new BattleUnitStateInitEventSystem(context));
        Add(new BattleUnitStateAnyRetreatEventSystem(context));
        Add(new BattleUnitStateTransitionEventSystem(context));
        // Sixteen status-removed systems, each matching a BattleEventUnit status system above;
        // keeping this block after that one preserves event-before-removal notification order.
        Add(new BattleUnitStatusAirborneRemovedEventSystem(context));
        Add(new BattleUnitStatusBanishRemovedEventSystem(context));
        Add(new BattleUnitStatusCharmRemovedEventSystem(context));
        Add(new BattleUnitStatusCurseRemovedEventSystem(context));
        Add(new BattleUnitStatusDisarmRemovedEventSystem(context));
        Add(new BattleUnitStatusEnlargeRemovedEventSystem(context));
        Add(new BattleUnitStatusFearRemovedEventSystem(context));
        Add(new BattleUnitStatusGrabbedRemovedEventSystem(context));
        Add(new BattleUnitStatusHILLStunRemovedEventSystem(context));
        Add(new BattleUnitStatusPuppetRemovedEventSystem(context));
        Add(new BattleUnitStatusShackleRemovedEventSystem(context));
        Add(new BattleUnitStatusShrinkRemovedEventSystem(context));
        Add(new BattleUnitStatusSilenceRemovedEventSystem(context));
        Add(new BattleUnitStatusSleepRemovedEventSystem(context));
        Add(new BattleUnitStatusStunRemovedEventSystem(context));
        Add(new BattleUnitStatusTauntRemovedEventSystem(context));
        // View systems for dispel, effect data, effect groups, recovery and body effects are added
        // after all unit systems.
        Add(new BattleViewDispelHappenedEventSystem(context));
        Add(new BattleViewAnyEffectDataEventSystem(context));
        Add(new BattleViewAnyEffectGroupEventSystem(context));
        Add(new BattleViewRecoveryHappenedEventSystem(context));
        Add(new BattleViewAnyUnitBodyEffectEventSystem(context));
        // Position, Speed and Visible systems carry no Battle prefix yet take the same battle
        // context as the rest.
        Add(new PositionEventSystem(context));
        Add(new SpeedEventSystem(context));
        Add(new VisibleEventSystem(context));
        // BattleDestroyedEventSystem is added last, so destroyed listeners are notified after
        // every other listener in the pass; moving it earlier would run them before the remaining
        // notifications of that pass.
        Add(new BattleDestroyedEventSystem(context));
    }
}
