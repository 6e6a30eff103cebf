/*
 * Builds the ordered list of systems for one named battle and hands every system the battle
 * context looked up for that name. Systems are added in a fixed sequence: timers, then shared and
 * per-character state systems, then spawn list generation and spawners, stats, attack and
 * movement, skills, passive effects, healing and damage, joining and swapping, and finally events
 * and cleanup. Feature runs its children in the order they were added, so this sequence is the
 * order of each Execute and Cleanup pass. Mode-specific systems are chosen by exact string
 * comparisons against battleName. A name matching none of them gets only the shared systems plus
 * the fallback UnitSpawnerSystem.
 */
using Battle.Helena;
using Battle.Leonidas;
using Battle.Morihwa;
using Battle.Systems;
using Battle.Yusna;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Each instance is built for a single battle name, so a different battle needs its own
    /// instance.
    /// </summary>
    public sealed class BattleSystems : Feature
    {
        /// <summary>
        /// Comparisons below use string equality, which is exact and case-sensitive. A name spelled
        /// differently from the literals gets none of the mode-specific systems.
        /// </summary>
        public BattleSystems(string battleName)
        {
            // Every system below receives this same context, so they all read and write one shared
            // set of battle entities.
            var battleContext = Contexts.Battle(battleName);
            var battleManagerContext = Contexts.BattleManager(battleName);

            // timer systems
            Add(new BattleInitSystem(battleContext, battleName));
            // Added right after BattleInitSystem, so in the Initialize pass it runs once that
            // system's initialization has run.
            Add(new ServiceRegistrationSystem(battleContext));
            // All timer systems are registered before the state control block, so in every Execute
            // pass they run before any state, skill, movement or damage system.
            Add(new TimerPreAtkDelaySystem(battleContext));
            Add(new TimerPreSkillDelaySystem(battleContext));
            Add(new TimerGlobalSkillPreDelaySystem(battleContext));
            Add(new TimerUnitAtkDelaySystem(battleContext));
            Add(new TimerUnitSkillDelaySystem(battleContext));
            Add(new TimerUnitAppearDelaySystem(battleContext));
            Add(new TimerUnitDeadDelaySystem(battleContext));
            Add(new TimerUnitRetreatDelaySystem(battleContext));
            Add(new TimerUnitReviveDelaySystem(battleContext));
            Add(new TimerUnitForceKillDelaySystem(battleContext));
            Add(new TimerActiveSkillDotDurationSystem(battleContext));
            Add(new TimerActiveSkillCooltimeSystem(battleContext));
            Add(new TimerDeckSkillCooltimeSystem(battleContext));
            Add(new TimerDeckJoinCooltimeSystem(battleContext));
            Add(new TimerDeckGlobalJoinCooltimeSystem(battleContext));
            Add(new TimerOutFieldDeckPassiveEffectHPRecoverSystem(battleContext));
            Add(new TimerOutFieldDeckPassiveEffectCoolReduceSystem(battleContext));
            Add(new TimerOutFieldDeckPassiveEffectReviveSystem(battleContext));
            Add(new TimerOFDReviveCooltimeSystem(battleContext));
            Add(new TimerOverrideSpeedSystem(battleContext));
            Add(new TimerAccelerationSystem(battleContext));
            Add(new TimerAirborneAccelSystem(battleContext));
            Add(new TimerGroupEnemySpawnListGenSystem(battleContext));
            Add(new TimerInciEscnEnemySpawnListGenSystem(battleContext));
            Add(new TimerClashBossActivationDelaySystem(battleContext));
            Add(new TimerPassiveEffectTriggerConditionSystem(battleContext));
            Add(new TimerUnitStatusNontargetableToOpponentDurationSystem(battleContext));
            Add(new TimerUnitStatusNontargetableToAllyDurationSystem(battleContext));
            Add(new TimerUnitStatusBreakawayDurationSystem(battleContext));
            Add(new TimerUnitStatusImmuneToAllCCDurationSystem(battleContext));
            Add(new TimerUnitStatusImmuneToGoodEffectDurationSystem(battleContext));
            Add(new TimerUnitStatusImmuneToBadEffectDurationSystem(battleContext));
            Add(new TimerUnitStatusImmuneToDamageDurationSystem(battleContext));
            Add(new TimerUnitStatusImmuneToHealDurationSystem(battleContext));
            Add(new TimerUnitStatusImmuneToRcvyDspDurationSystem(battleContext));
            Add(new TimerUnitStatusStunDurationSystem(battleContext));
            Add(new TimerUnitStatusCurseDurationSystem(battleContext));
            Add(new TimerUnitStatusShackleDurationSystem(battleContext));
            Add(new TimerUnitStatusBanishDurationSystem(battleContext));
            Add(new TimerUnitStatusAirborneDurationSystem(battleContext));
            Add(new TimerUnitStatusSleepDurationSystem(battleContext));
            Add(new TimerUnitStatusDisarmDurationSystem(battleContext));
            Add(new TimerUnitStatusShrinkDurationSystem(battleContext));
            Add(new TimerUnitStatusEnlargeDurationSystem(battleContext));
            Add(new TimerUnitStatusCharmDurationSystem(battleContext));
            Add(new TimerUnitStatusPuppetDurationSystem(battleContext));
            Add(new TimerUnitStatusFearDurationSystem(battleContext));
            Add(new TimerUnitStatusTauntDurationSystem(battleContext));
            Add(new TimerUnitStatusSilenceDurationSystem(battleContext));
            Add(new TimerUnitStatusHILLStunDurationSystem(battleContext));
            Add(new TimerUnitStatusGrabbedDurationSystem(battleContext));
            Add(new TimerUnitStatusSuperArmorDurationSystem(battleContext));
            Add(new TimerUnitActiveSkillBonusSystem(battleContext));
            Add(new TimerTeleporterDelaySystem(battleContext));
            Add(new TimerAttackSequenceSystem(battleContext));
            Add(new TimerAssassinUnitFirstWarpDelaySystem(battleContext));
            Add(new TimerUnitJumpDelaySystem(battleContext));
            Add(new TimerUnitReturnJumpDelaySystem(battleContext));
            Add(new TimerSkillHealDelaySystem(battleContext));
            Add(new TimerSkillHealDebuffDelaySystem(battleContext));
            Add(new TimerStatueDurationSystem(battleContext));
            Add(new TimerWardBounceSystem(battleContext));
            Add(new TimerEnhanceBuffSystem(battleContext));
            Add(new TimerCARTERSkillEffectDurationSystem(battleContext));
            // These KING_LANG timers run early in the pass, while the KING_LANG systems with
            // matching names are added later in the state block. Each timer therefore runs before
            // its counterpart within the same frame.
            Add(new TimerKING_LANGSkillStartSystem(battleContext));
            Add(new TimerKING_LANGSkillHitSystem(battleContext));
            Add(new TimerKING_LANGSkillReturnSystem(battleContext));
            Add(new TimerKING_LANGReturnPosSystem(battleContext));
            Add(new TimerKING_LANGSkillFinishedSystem(battleContext));
            Add(new TimerNKAHOSkillStartSystem(battleContext));


            // state control systems
            Add(new AggroSystems(battleContext));
            // Unit and portal state systems follow aggro, so they run after it in every pass.
            Add(new UnitStateSystems(battleContext));
            Add(new PortalStateSystems(battleContext));

            Add(new UnitJumpControlSystem(battleContext));
            Add(new UnitReturnJumpControlSystem(battleContext));

            // Per-character sequence systems come after the shared aggro and state systems, so in
            // each pass they run once those have finished.
            Add(new MARINOSkillSequenceSystem(battleContext));
            Add(new CARAWAYSkillTypeASequenceSystem(battleContext));
            Add(new CARAWAYSkillTypeBSequenceSystem(battleContext));
            Add(new CARAWAYSkillTypeCSequenceSystem(battleContext));
            Add(new D9ReturnPositionDestroySystem(battleContext));
            Add(new D9SkillSequenceSystem(battleContext));
            Add(new ERIKANormalAttackSequenceSystem(battleContext));
            Add(new CARTERNormalAttackSequenceSystem(battleContext));
            Add(new CARTERSkillEffectFinishSystem(battleContext));
            Add(new KING_LANGReturnPosSystem(battleContext));
            Add(new KING_LANGSkillStartSystem(battleContext));
            Add(new KING_LANGSkillHitSystem(battleContext));
            Add(new KING_LANGSkillReturnSystem(battleContext));
            Add(new KING_LANGSkillFinishedSystem(battleContext));
            Add(new SHI_YANNormalAttackDeliverSystem(battleContext));
            Add(new NKAHOSkillStartSystem(battleContext));
            Add(new HILLReleaseStunByDeadSystem(battleContext));
            Add(new KING_SKULL_2_EVOL_SkillAttackSequenceSystem(battleContext));
            Add(new DashTypeSkillAttackSequenceSystem(battleContext));
            Add(new EC_TAHOMSkillSequenceSystem(battleContext));
            Add(new EC_VICESkillSequenceSystem(battleContext));
            Add(new EC_TONDOESkillSequenceSystem(battleContext));
            Add(new EC_BAZIKSkillSequenceSystem(battleContext));
            Add(new EC_ORUDOMISkillSequenceSystem(battleContext));
            Add(new EC_RHNAHOMSkillSequenceSystem(battleContext));

            // Jump speed and forced-kill-by-time systems close the state section and run after
            // every character sequence system.
            Add(new UnitJumpSpeedSystem(battleContext));
            Add(new UnitForceKillByTimeSystem(battleContext));

            // unit spawn list gen systems
            Add(new UserUnitInitialSpawnListGenSystem(battleContext));
            // Spawn list generation is chosen by name. MainBattle, AssaultBattle, ClashBattle and
            // NightmareBattle get the same group generator and next-group starter. IdleBattle, the
            // arena-style names, the room-style names and IncidentEssenceBattle each get a
            // different generator.
            if (battleName == "MainBattle")
            {
                Add(new GroupEnemyUnitSpawnListGenSystem(battleContext));
                Add(new StartNextEnemyGroupSpawnSystem(battleContext));
            }
            else if (battleName == "IdleBattle")
            {
                Add(new IdleBattleEnemySpawnerControlSystem(battleContext));
            }
            else if (battleName == "ArenaBattle" || battleName == "AbyssBattle" || battleName == "PVPTestBattle")
            {
                // AbyssBattle and PVPTestBattle share the arena generator here but do not get the
                // arena-only systems added further down.
                Add(new ArenaBattleEnemyUnitSpawnListGenSystem(battleContext));
            }
            else if (battleName == "AssaultBattle" || battleName == "ClashBattle"
                     || battleName == "NightmareBattle")
            {
                Add(new GroupEnemyUnitSpawnListGenSystem(battleContext));
                Add(new StartNextEnemyGroupSpawnSystem(battleContext));
            }
            else if (battleName == "RoomBattle" || battleName == "EclipseBattle"
                     || battleName == "IncidentGoldBattle")
            {
                Add(new RoomTypeBattleEnemyUnitSpawnListGenSystem(battleContext));
            }
            else if (battleName == "IncidentEssenceBattle")
            {
                Add(new IncidentEssenceBattleEnemyUnitSpawnListGenSystem(battleContext));
            }
            else if (battleName == "TestBattle")
            {
            }

            // unit spawner systems
            if (battleName == "RoomBattle")
            {
                // Spawners are chosen in a second, separate chain, so one name can get a list
                // generator from the first chain and a spawner from this one. For example,
                // RoomBattle gets RoomTypeBattleEnemyUnitSpawnListGenSystem above and three
                // spawners here.
                Add(new UserUnitSpawnerSystem(battleContext));
                Add(new RoomEnemyUnitSpawner_NORMAL_System(battleContext));
                Add(new RoomEnemyUnitSpawner_SLIMERAIN_System(battleContext));
            }
            else if (battleName == "IdleBattle")
            {
                Add(new IdleBattleUnitSpawnerSystem(battleContext));
            }
            else if (battleName == "IncidentGoldBattle")
            {
                Add(new UserUnitSpawnerSystem(battleContext));
                Add(new IncidentGoldBattleEnemyUnitSpawnerSystem(battleContext));
                Add(new IncidentDpsBossDmgAccumSystem(battleContext));
            }
            else if (battleName == "IncidentCrystalBattle")
            {
                // IncidentCrystalBattle matches no branch in the list generation chain, so its
                // only spawn-related systems are the three added here.
                Add(new UserUnitSpawnerSystem(battleContext));
                Add(new IncidentCrystalBattleEnemyUnitSpawnerSystem(battleContext));
                Add(new IncidentCrystalBattleSlimeCountSystem(battleContext));
            }
            else if (battleName == "IncidentEssenceBattle")
            {
                Add(new UserUnitSpawnerSystem(battleContext));
                Add(new IncidentEssenceBattleEnemyUnitSpawnerSystem(battleContext));
                Add(new IncidentEssenceBattleStartNextGroupSpawnSystem(battleContext));
                Add(new IncidentEssenceBattlePortalDestroyedSystem(battleContext));
            }
            else if (battleName == "MainBattle" || battleName == "AssaultBattle"
                     || battleName == "ClashBattle" || battleName == "NightmareBattle")
            {
                Add(new UserUnitSpawnerSystem(battleContext));
                Add(new GroupEnemyUnitSpawnerSystem(battleContext));
            }
            else if (battleName == "TestBattle")
            {
                Add(new TestBattleUnitSpawnerSystem(battleContext));
            }
            else
            {
                // Any name not listed in this chain lands here. For example, ArenaBattle gets
                // ArenaBattleEnemyUnitSpawnListGenSystem from the first chain and
                // UnitSpawnerSystem from this fallback, as do AbyssBattle, PVPTestBattle,
                // EclipseBattle and unknown names.
                Add(new UnitSpawnerSystem(battleContext));
            }

            // Added for every battle name, after whichever spawners were selected.
            Add(new UnitDropSystem(battleContext));

            // arena battle systems
            if (battleName == "ArenaBattle")
            {
                // Only the exact name ArenaBattle gets these two systems.
                Add(new ArenaBattleBazaarCrowdMoveStartSystem(battleContext));
                Add(new ArenaBattleBazaarCrowdControlSystem(battleContext));
            }

            // Stat systems come before attack and movement, so both run after stats in each pass.
            Add(new StatSystems(battleContext));

            Add(new AttackSystems(battleContext));
            // The two acceleration systems are added just before EntityMoveSystem, so in each pass
            // they run first and movement follows them.
            Add(new AccelSpeedSystem(battleContext));
            Add(new AirborneAccelYAxisSpeedSystem(battleContext));
            Add(new EntityMoveSystem(battleContext));
            Add(new FollowPositionSystem(battleContext));
            // Position-following systems come after EntityMoveSystem, so they run after the
            // frame's regular movement.
            Add(new GrabbedByBeatriceUnitPositionSystem(battleContext));
            Add(new UnitCameraPositionSystem(battleContext));
            Add(new UnitTeleportSystem(battleContext));

            // Position limits run after all movement and teleport systems. The slot-point limit
            // runs first, then, only for IncidentEssenceBattle, the melee limit, and finally the
            // general UnitPositionLimitSystem.
            Add(new UnitSlotPointMoveLimitSystem(battleContext));
            if (battleName == "IncidentEssenceBattle")
            {
                Add(new IncidentEssenceBattleMeleeUnitPositionLimitSystem(battleContext));
            }

            Add(new UnitPositionLimitSystem(battleContext));

            // Global skills run before unit active skills in each pass.
            Add(new GlobalSkillSystems(battleContext));
            Add(new UnitActiveSkillSystems(battleContext));

            // The revive timer add and remove systems precede the out-field passive revive system,
            // so it runs after both of them in the same pass.
            Add(new OutFieldUnitAddReviveTimerSystem(battleContext));
            Add(new InFieldUnitRemoveReviveTimerSystem(battleContext));
            Add(new OutFieldDeckPassiveEffectReviveSystem(battleContext));
            Add(new OutFieldDeckPassiveEffectHPRecoverSystem(battleContext));
            Add(new OutFieldDeckPassiveEffectCoolReduceSystem(battleContext));

            // Passive effects are checked by time, count and unit HP, and then the HP-loss effect
            // runs.
            Add(new PassiveEffectTriggerByTimeSystem(battleContext));
            Add(new PassiveEffectTriggerByCountSystem(battleContext));
            Add(new PassiveEffectTriggerByUnitHPSystem(battleContext));
            Add(new PassiveEffectLoseHPSystem(battleContext));

            Add(new HPRestoreSystem(battleContext));
            Add(new SelfLastingHealSystem(battleContext));

            // CooltimeResetFlagRemoveSystem is added before CooltimeResetSystem, so in a pass the
            // flag removal runs first and the reset follows later.
            Add(new CooltimeResetFlagRemoveSystem(battleContext));

            Add(new MoveSpeedBoostApplySystem(battleContext));
            // HealSystem runs before DamageSystem in each pass, and ShieldRemoveByHPSystem runs
            // after damage.
            Add(new HealSystem(battleContext));
            Add(new DamageSystem(battleContext));
            Add(new ShieldRemoveByHPSystem(battleContext));
            Add(new CCSystem(battleContext));
            Add(new CooltimeResetSystem(battleContext));
            Add(new ProtectorRemoveByTimeSystem(battleContext));
            Add(new SubUnitDOPECurHPSystem(battleContext));
            Add(new DropItemRemoveSystem(battleContext));
            Add(new SleepRemoveByAccumAtkCountSystem(battleContext));
            Add(new PuppetRemoveByAccumAtkCountSystem(battleContext));
            // Proxy entities are destroyed only in BattleCleanupSystem's Cleanup, which comes
            // after every Execute. A proxy created during Execute is therefore visible to systems
            // added after its creator in that same pass, but it is gone before the next pass
            // begins.
            Add(new PushUnitSystem(battleContext));
            Add(new DispelSystem(battleContext));
            Add(new RecoverySystem(battleContext));

            if (battleName == "PVPTestBattle")
            {
                // Added only for the exact name PVPTestBattle.
                Add(new BattleDeckPVPTestAISystem(battleContext));
            }

            Add(new BattleUnitRetreatSystem(battleContext));
            // This check reads the name from the context's battleName component, not from the
            // constructor argument. IncidentEssenceBattle gets the slot-point join and swap
            // systems, and every other name gets the regular join and swap pair.
            if(battleContext.battleName.Value == "IncidentEssenceBattle")
            {
                Add(new BattleUnitSlotPointJoinSystem(battleContext));
                Add(new BattleUnitSlotPointSwapSystem(battleContext));
            }
            else
            {
                Add(new BattleUnitJoinSystem(battleContext));
                Add(new BattleUnitSwapSystem(battleContext)); 
            }

            // Deck HP and max HP systems run after retreat, join and swap in each pass.
            Add(new DeckUnitHPSystem(battleContext));
            Add(new DeckUnitMaxHPSystem(battleContext));

            // TimerSystem and BattleDeactivateSystem run after every gameplay system listed above.
            Add(new TimerSystem(battleContext));
            Add(new BattleDeactivateSystem(battleContext));

            // Event systems are added just before cleanup, so their Execute runs while this
            // frame's proxy and destroyed entities still exist.
            Add(new BattleEventSystems(battleContext));
            // Added last, so its Cleanup runs after the Cleanup of every other system here and
            // removes the frame's proxy and destroyed entities at the very end.
            Add(new BattleCleanupSystem(battleContext));
        }
    }
}
