/*
 * Collects the battle-manager context's event systems into one Entitas Feature, which runs them in
 * the order added on every Execute; the constructor gives each of 27 systems the same
 * IContext<BattleManagerEntity>.
 */
using Entitas;

public sealed class BattleManagerEventSystems : Feature {

    public BattleManagerEventSystems(Entitas.IContext<BattleManagerEntity> context) : base() {
        Add(new BtlMgrAnyBackgroundIDEventSystem(context));
        Add(new BtlMgrEventAnyIdleBattleTeardownedEventSystem(context));
        Add(new BtlMgrEventAnyIncidentWaveExtraTimeAddedEventSystem(context));
        Add(new BtlMgrEventAnyMainBattleRestartedEventSystem(context));
        Add(new BtlMgrEventAnyStoryFinishPendingEventSystem(context));
        Add(new BtlMgrEventAnyTuto1UnitEventSystem(context));
        Add(new BtlMgrAnyIncidentDefClearedGroupCountEventSystem(context));
        Add(new BtlMgrAnyIncidentDefCurrentGroupIndexEventSystem(context));
        Add(new BtlMgrAnyIncidentSlimeCountEventSystem(context));
        Add(new BtlMgrAnyPausedEventSystem(context));
        Add(new BtlMgrProxyAnyBattleDefeatedEventSystem(context));
        Add(new BtlMgrAnyStageBossAppearedEventSystem(context));
        // The ten battle-state systems, Combat through Victory with Transition among them, sit
        // together, so state listeners are notified in this fixed order when several states change
        // in one pass.
        Add(new BtlMgrAnyStateCombatEventSystem(context));
        Add(new BtlMgrAnyStateContinueEventSystem(context));
        Add(new BtlMgrAnyStateDefeatEventSystem(context));
        Add(new BtlMgrAnyStatePrepareEventSystem(context));
        Add(new BtlMgrAnyStateReadyEventSystem(context));
        Add(new BtlMgrAnyStateRestartEventSystem(context));
        Add(new BtlMgrAnyStateStoryEventSystem(context));
        Add(new BtlMgrAnyStateTeardownEventSystem(context));
        Add(new BtlMgrAnyStateTransitionEventSystem(context));
        Add(new BtlMgrAnyStateVictoryEventSystem(context));
        Add(new BtlMgrAnyStoryStartedEventSystem(context));
        Add(new BtlMgrAnyTimeLimitEventSystem(context));
        Add(new BtlMgrAnyUnpausedEventSystem(context));
        Add(new BtlMgrAnyWaveEventSystem(context));
        // BtlMgrDestroyedEventSystem comes last, so manager destroy listeners run after every
        // other manager notification in a pass.
        Add(new BtlMgrDestroyedEventSystem(context));
    }
}
