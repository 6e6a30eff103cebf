/*
 * Builds the Entitas system list for one battle, choosing concrete systems from the battle name
 * held in the BattleManagerContext when the feature is constructed. Three switches on that name
 * are interleaved with shared systems, so the list always has this shape: per-battle setup
 * systems, the shared transition delay, per-battle state systems, the shared Ready and Combat exit
 * transitions, per-battle exit-then-enter transitions, and finally the combat time limit and
 * transition cleanup. Entitas runs a Feature's children in the order they were added, so that
 * order decides which system sees a state change first in each pass. Every system receives the
 * same context instance, which is the only state the constructor hands on.
 */
using Entitas;

/// <summary>
/// Subclass of the Entitas Feature system group with nothing overridden. All its behaviour comes
/// from the children the constructor adds and from the base class running them.
/// </summary>
public class BattleStateSystems : Feature
{
    /// <summary>
    /// The battle name is read only here, once per switch, during construction. Changing battleName
    /// on the context afterwards does not rebuild this list, so a different battle needs a new
    /// BattleStateSystems. A name that matches no case adds nothing in any switch and leaves only
    /// five systems: the transition delay, the Ready and Combat exit transitions, the time limit
    /// and the cleanup.
    /// </summary>
    public BattleStateSystems(BattleManagerContext battleManagerContext)
    {
        // This switch picks the setup systems. Most cases add an initialize system, a background
        // system and RestartSystem, in that order. Arena, Room and Eclipse add only the first two.
        switch (battleManagerContext.battleName.Value)
        {
            case GameConsts.BattleNameConst.MainBattleName:
                // The main battle ends up with 28 systems: 3 here, 1 delay, 7 state systems, 2
                // shared exits, 13 transitions and the 2 trailing shared systems.
                Add(new MainBattleStateInitializeSystem(battleManagerContext));
                Add(new MainBattleBackgroundSettingSystem(battleManagerContext));
                // Each case that adds RestartSystem creates a new instance. No instance is shared
                // between cases or between BattleStateSystems objects.
                Add(new RestartSystem(battleManagerContext));
                break;
            // Idle follows the common three-system setup pattern, with its own initialize and
            // background classes.
            case GameConsts.BattleNameConst.IdleBattleName:
                Add(new IdleBattleStateInitializeSystem(battleManagerContext));
                Add(new IdleBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;
            // The three Incident battles keep separate initialize systems but all use the same
            // IncidentBattleBackgroundSettingSystem class for their background.
            case GameConsts.BattleNameConst.IncidentGoldBattleName:
                Add(new IncidentGoldBattleStateInitializeSystem(battleManagerContext));
                Add(new IncidentBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;
                case GameConsts.BattleNameConst.IncidentCrystalBattleName:
                    Add(new IncidentCrystalBattleStateInitializeSystem(battleManagerContext));
                    Add(new IncidentBattleBackgroundSettingSystem(battleManagerContext));
                    Add(new RestartSystem(battleManagerContext));
                    break;
            case GameConsts.BattleNameConst.IncidentEssenceBattleName:
                Add(new IncidentEssenceBattleStateInitializeSystem(battleManagerContext));
                Add(new IncidentBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;
            // Arena gets no RestartSystem here. It also has no restart state or restart
            // transitions in the later switches, so only its Ready, Combat, Victory, Defeat and
            // Teardown stages are wired.
            case GameConsts.BattleNameConst.ArenaBattleName:
                Add(new ArenaBattleStateInitializeSystem(battleManagerContext));
                Add(new ArenaBattleBackgroundSettingSystem(battleManagerContext));
                break;
            // Room appears only in this switch, because the state and transition switches have no
            // Room case. A Room battle therefore runs with these two systems plus the five shared
            // ones, seven in all.
            case GameConsts.BattleNameConst.RoomBattleName:
                Add(new RoomBattleStateInitializeSystem(battleManagerContext));
                Add(new RoomBattleBackgroundSettingSystem(battleManagerContext));
                break;
            // Eclipse also gets no RestartSystem here. In the state switch it takes
            // BattleStateContinueSystem where most other battles take BattleStateRestartSystem.
            case GameConsts.BattleNameConst.EclipseBattleName:
                Add(new EclipseBattleStateInitializeSystem(battleManagerContext));
                Add(new EclipseBattleBackgroundSettingSystem(battleManagerContext));
                break;
            // Clash, Assault, Abyss and Nightmare follow the common three-system setup pattern.
            case GameConsts.BattleNameConst.ClashBattleName:
                Add(new ClashBattleStateInitializeSystem(battleManagerContext));
                Add(new ClashBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;
            case GameConsts.BattleNameConst.AssaultBattleName:
                Add(new AssaultBattleStateInitializeSystem(battleManagerContext));
                Add(new AssaultBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;
					// Abyss pairs its own initialize and background classes with the shared
					// RestartSystem.
					case GameConsts.BattleNameConst.AbyssBattleName:
						Add(new AbyssBattleStateInitializeSystem(battleManagerContext));
						Add(new AbyssBattleBackgroundSettingSystem(battleManagerContext));
						Add(new RestartSystem(battleManagerContext));
						break;
					case GameConsts.BattleNameConst.NightmareBattleName:
						Add(new NightmareBattleStateInitializeSystem(battleManagerContext));
						Add(new NightmareBattleBackgroundSettingSystem(battleManagerContext));
						Add(new RestartSystem(battleManagerContext));
						break;
            // Test and PVPTest add identical setup systems and differ only in the state and
            // transition switches.
            case GameConsts.BattleNameConst.TestBattleName:
                Add(new TestBattleStateInitializeSystem(battleManagerContext));
                Add(new TestBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;            
            // PVPTest reuses the Test initialize and background classes rather than having its
            // own.
            case GameConsts.BattleNameConst.PVPTestBattleName:
                Add(new TestBattleStateInitializeSystem(battleManagerContext));
                Add(new TestBattleBackgroundSettingSystem(battleManagerContext));
                Add(new RestartSystem(battleManagerContext));
                break;
        }
        
        //전투 진행 상황별 공통 시스템
        Add(new BattleStateTransitionDelaySystem(battleManagerContext));
        
        // BattleStateTransitionDelaySystem is added just above for every battle name. It therefore
        // comes after all setup systems and before any per-state system in each pass. This second
        // switch adds the state systems named after the Prepare, Ready, Combat, Victory, Defeat,
        // Restart and Teardown stages.
        switch (battleManagerContext.battleName.Value)
        {
            // Main is the only case with a Prepare state system. Main, Idle, Abyss, Test and
            // PVPTest use teardown classes of their own, while Arena, the Incident battles,
            // Eclipse, Clash, Assault and Nightmare share RoomTypeBattleStateTeardownSystem.
            case GameConsts.BattleNameConst.MainBattleName:
                Add(new MainBattleStatePrepareSystem(battleManagerContext));
                Add(new MainBattleStateReadySystem(battleManagerContext));
                Add(new MainBattleStateCombatSystem(battleManagerContext));
                Add(new MainBattleStateVictorySystem(battleManagerContext));
                Add(new MainBattleStateDefeatSystem(battleManagerContext));
                // In every case that has one, the restart or continue system comes after Victory
                // and Defeat and before Teardown.
                Add(new BattleStateRestartSystem(battleManagerContext));
                Add(new MainBattleStateTeardownSystem(battleManagerContext));
                break;
            // Idle has no Victory or Defeat systems, here or among its transitions. Its stages are
            // Ready, Combat, Restart and Teardown only.
            case GameConsts.BattleNameConst.IdleBattleName:
                Add(new IdleBattleStateReadySystem(battleManagerContext));
                Add(new IdleBattleStateCombatSystem(battleManagerContext));
                Add(new BattleStateRestartSystem(battleManagerContext));
                Add(new IdleBattleStateTeardownSystem(battleManagerContext));
                break;
            // Arena adds no restart system here, consistent with the setup switch above.
            case GameConsts.BattleNameConst.ArenaBattleName:
                Add(new ArenaBattleStateReadySystem(battleManagerContext));
                Add(new ArenaBattleStateCombatSystem(battleManagerContext));
                Add(new ArenaBattleStateVictorySystem(battleManagerContext));
                Add(new ArenaBattleStateDefeatSystem(battleManagerContext));
                Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                break;
            // For IncidentGold the full list is 23 systems: 3 setup, 1 delay, these 6, 2 shared
            // exits, 9 transitions and the 2 trailing shared systems. The Crystal and Essence
            // cases differ from it only in their initialize, combat and ready-enter classes.
            case GameConsts.BattleNameConst.IncidentGoldBattleName:
                Add(new IncidentBattleStateReadySystem(battleManagerContext));
                Add(new IncidentGoldBattleStateCombatSystem(battleManagerContext));
                Add(new IncidentBattleStateVictorySystem(battleManagerContext));
                Add(new IncidentBattleStateDefeatSystem(battleManagerContext));
                Add(new BattleStateRestartSystem(battleManagerContext));
                Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                break;
                case GameConsts.BattleNameConst.IncidentCrystalBattleName:
                    Add(new IncidentBattleStateReadySystem(battleManagerContext));
                    Add(new IncidentCrystalBattleStateCombatSystem(battleManagerContext));
                    Add(new IncidentBattleStateVictorySystem(battleManagerContext));
                    Add(new IncidentBattleStateDefeatSystem(battleManagerContext));
                    Add(new BattleStateRestartSystem(battleManagerContext));
                    Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                    break;
            case GameConsts.BattleNameConst.IncidentEssenceBattleName:
                Add(new IncidentBattleStateReadySystem(battleManagerContext));
                Add(new IncidentEssenceBattleStateCombatSystem(battleManagerContext));
                Add(new IncidentBattleStateVictorySystem(battleManagerContext));
                Add(new IncidentBattleStateDefeatSystem(battleManagerContext));
                Add(new BattleStateRestartSystem(battleManagerContext));
                Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                break;
            // Eclipse uses its own Ready, Combat, Victory and Defeat classes with the shared
            // room-type teardown.
            case GameConsts.BattleNameConst.EclipseBattleName:
                Add(new EclipseBattleStateReadySystem(battleManagerContext));
                Add(new EclipseBattleStateCombatSystem(battleManagerContext));
                Add(new EclipseBattleStateVictorySystem(battleManagerContext));
                Add(new EclipseBattleStateDefeatSystem(battleManagerContext));
                // BattleStateContinueSystem takes the slot between Defeat and Teardown that
                // BattleStateRestartSystem takes in the other cases.
                Add(new BattleStateContinueSystem(battleManagerContext));
                Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                break;
            case GameConsts.BattleNameConst.ClashBattleName:
                Add(new ClashBattleStateReadySystem(battleManagerContext));
                Add(new ClashBattleStateCombatSystem(battleManagerContext));
                Add(new ClashBattleStateVictorySystem(battleManagerContext));
                Add(new ClashBattleStateDefeatSystem(battleManagerContext));
                Add(new BattleStateRestartSystem(battleManagerContext));
                Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                break;
            case GameConsts.BattleNameConst.AssaultBattleName:
                Add(new AssaultBattleStateReadySystem(battleManagerContext));
                Add(new AssaultBattleStateCombatSystem(battleManagerContext));
                Add(new AssaultBattleStateVictorySystem(battleManagerContext));
                Add(new AssaultBattleStateDefeatSystem(battleManagerContext));
                Add(new BattleStateRestartSystem(battleManagerContext));
                Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
                break;
					// Abyss pairs its own Ready, Combat, Victory, Defeat and Teardown systems with
					// the shared BattleStateRestartSystem.
					case GameConsts.BattleNameConst.AbyssBattleName:
						Add(new AbyssBattleStateReadySystem(battleManagerContext));
						Add(new AbyssBattleStateCombatSystem(battleManagerContext));
						Add(new AbyssBattleStateVictorySystem(battleManagerContext));
						Add(new AbyssBattleStateDefeatSystem(battleManagerContext));
						Add(new BattleStateRestartSystem(battleManagerContext));
						Add(new AbyssBattleStateTeardownSystem(battleManagerContext));
						break;
					case GameConsts.BattleNameConst.NightmareBattleName:
						Add(new NightmareBattleStateReadySystem(battleManagerContext));
						Add(new NightmareBattleStateCombatSystem(battleManagerContext));
						Add(new NightmareBattleStateVictorySystem(battleManagerContext));
						Add(new NightmareBattleStateDefeatSystem(battleManagerContext));
						Add(new BattleStateRestartSystem(battleManagerContext));
						Add(new RoomTypeBattleStateTeardownSystem(battleManagerContext));
						break;
			    // Test adds no combat, victory or defeat state systems, only Ready plus its own
			    // restart and teardown.
			    case GameConsts.BattleNameConst.TestBattleName:
				    Add(new TestBattleStateReadySystem(battleManagerContext));
				    Add(new TestBattleStateRestartSystem(battleManagerContext));
				    Add(new TestBattleStateTeardownSystem(battleManagerContext));
				    break;
			    case GameConsts.BattleNameConst.PVPTestBattleName:
                    Add(new TestBattleStateReadySystem(battleManagerContext));
				    // PVPTest uses the Abyss combat class instead of one of its own, so a change
				    // to AbyssBattleStateCombatSystem affects both battle names.
				    Add(new AbyssBattleStateCombatSystem(battleManagerContext));
				    Add(new PVPTestBattleStateVictorySystem(battleManagerContext));
			        Add(new PVPTestBattleStateDefeatSystem(battleManagerContext));
				    Add(new TestBattleStateRestartSystem(battleManagerContext));
				    Add(new TestBattleStateTeardownSystem(battleManagerContext));
				    break;
        }
        
        //전투 진행 상황별 트랜지션 시스템 
        Add(new BattleStateReadyTransitionOnExitSystem(battleManagerContext));
        // This system and the Ready exit system above it are added for every battle name. Both sit
        // before all per-battle transitions, and within each case below the exit systems are
        // likewise added before the enter systems.
        Add(new BattleStateCombatTransitionOnExitSystem(battleManagerContext));
        // The third switch adds each battle's remaining exit transitions, then its enter
        // transitions.
        switch (battleManagerContext.battleName.Value)
        {
            // Main is the only case with Prepare and Story transitions, each with both an exit and
            // an enter system. Apart from Test and PVPTest, it is also the only one using the Main
            // restart transition pair.
            case GameConsts.BattleNameConst.MainBattleName:
                Add(new BattleStatePrepareTransitionOnExitSystem(battleManagerContext));
                Add(new BattleStateStoryTransitionOnExitSystem(battleManagerContext));
                Add(new MainBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                Add(new MainBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                Add(new MainBattleStateRestartTransitionOnExitSystem(battleManagerContext));
                
                // The enter systems follow. In every case of this switch, the shared Teardown
                // enter system is the last one added.
                Add(new BattleStatePrepareTransitionOnEnterSystem(battleManagerContext));
                Add(new MainBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateStoryTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
                Add(new MainBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                Add(new MainBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                Add(new MainBattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
            // Idle adds only a restart exit of its own and relies on the shared Ready and Combat
            // exits for the rest.
            case GameConsts.BattleNameConst.IdleBattleName:
                Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));
                
                Add(new IdleBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
            // Arena adds Victory and Defeat exits but no restart exit or enter, matching its lack
            // of restart systems above.
            case GameConsts.BattleNameConst.ArenaBattleName:
                Add(new ArenaBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                Add(new ArenaBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                
                Add(new ArenaBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
                Add(new ArenaBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                Add(new ArenaBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
            // Each Incident case adds 3 exits and then 6 enters, the 9 transitions counted for
            // IncidentGold. Only the ready-enter class differs between Gold, Crystal and Essence.
            case GameConsts.BattleNameConst.IncidentGoldBattleName:
                Add(new IncidentBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                Add(new IncidentBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

                // The ready-enter class is the only battle-specific enter system here. Combat,
                // Restart and Teardown enters are the shared classes.
                Add(new IncidentGoldBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));         
                Add(new IncidentBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                Add(new IncidentBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
                case GameConsts.BattleNameConst.IncidentCrystalBattleName:
                    Add(new IncidentBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                    Add(new IncidentBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                    Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

                    Add(new IncidentCrystalBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                    Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));         
                    Add(new IncidentBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                    Add(new IncidentBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                    Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                    Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                    break;
            case GameConsts.BattleNameConst.IncidentEssenceBattleName:
                Add(new IncidentBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                Add(new IncidentBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

                Add(new IncidentEssenceBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));         
                Add(new IncidentBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                Add(new IncidentBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
            case GameConsts.BattleNameConst.ClashBattleName:
                Add(new ClashBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                Add(new ClashBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

                Add(new ClashBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));         
                Add(new ClashBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                Add(new ClashBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
            case GameConsts.BattleNameConst.AssaultBattleName:
                Add(new AssaultBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
                Add(new AssaultBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

                Add(new AssaultBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
                Add(new AssaultBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
                Add(new AssaultBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
                Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
                break;
					// Abyss, Nightmare, Eclipse, Clash and Assault share the same nine-system
					// layout. Their Ready, Victory and Defeat classes are battle-specific, while
					// their Combat, Restart and Teardown classes are shared.
					case GameConsts.BattleNameConst.AbyssBattleName:
						Add(new AbyssBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
						Add(new AbyssBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
						Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

						Add(new AbyssBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
						Add(new AbyssBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
						Add(new AbyssBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
						break;
					case GameConsts.BattleNameConst.NightmareBattleName:
						Add(new NightmareBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
						Add(new NightmareBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
						Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

						Add(new NightmareBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
						Add(new NightmareBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
						Add(new NightmareBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
						break;
						// Eclipse adds the shared BattleStateRestart exit and enter systems
						// alongside the BattleStateContinueSystem chosen in the state switch.
						case GameConsts.BattleNameConst.EclipseBattleName:
						Add(new EclipseBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
						Add(new EclipseBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
						Add(new BattleStateRestartTransitionOnExitSystem(battleManagerContext));

						Add(new EclipseBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
						Add(new EclipseBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
						Add(new EclipseBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateRestartTransitionOnEnterSystem(battleManagerContext));
						Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
						break;
			    // Test uses the Main restart transition pair and a
			    // TestBattleStateReadyTransitionOnEnterSystemBase instance for its ready enter. It
			    // has no Victory or Defeat transitions.
			    case GameConsts.BattleNameConst.TestBattleName:
				    Add(new MainBattleStateRestartTransitionOnExitSystem(battleManagerContext));
				    Add(new TestBattleStateReadyTransitionOnEnterSystemBase(battleManagerContext));
				    Add(new MainBattleStateRestartTransitionOnEnterSystem(battleManagerContext));
				    Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
				    Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
				    break;
			    // PVPTest has Victory and Defeat exits and enters of its own and reuses the Main
			    // restart pair, as Test does.
			    case GameConsts.BattleNameConst.PVPTestBattleName:
				    Add(new PVPTestBattleStateVictoryTransitionOnExitSystem(battleManagerContext));
				    Add(new PVPTestBattleStateDefeatTransitionOnExitSystem(battleManagerContext));
				    Add(new MainBattleStateRestartTransitionOnExitSystem(battleManagerContext));

				    Add(new PVPTestBattleStateReadyTransitionOnEnterSystem(battleManagerContext));
				    Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
				    Add(new PVPTestBattleStateVictoryTransitionOnEnterSystem(battleManagerContext));
				    Add(new PVPTestBattleStateDefeatTransitionOnEnterSystem(battleManagerContext));
				    Add(new MainBattleStateRestartTransitionOnEnterSystem(battleManagerContext));
				    Add(new BattleStateCombatTransitionOnEnterSystem(battleManagerContext));
				    Add(new BattleStateTeardownTransitionOnEnterSystem(battleManagerContext));
				    break;
        }
        
        //기타 공용 시스템들
        Add(new BattleManager.CombatTimeLimitSystem(battleManagerContext));
        // The time limit system, added one line above, and this cleanup system are added for every
        // battle name after all three switches. As the final addition,
        // BattleStateTransitionCleanupSystem comes after every transition system in each pass over
        // the list.
        Add(new BattleStateTransitionCleanupSystem(battleManagerContext));
    }
}
