/*
 * Bundles the world context's reactive event systems into one Entitas Systems node, so a single
 * Execute call on it runs every child in the order they are added below. All children are built
 * from the same context, so their collectors and listener groups watch that one context. Children
 * such as the user systems further on collect entities whose component was added or replaced, and
 * hand the new value to listener objects held on listener entities. The node has to be built
 * before the state it should report starts changing, and it must then be executed each frame for
 * listeners to be called.
 */
using Entitas;

/// <summary>
/// Sealed, and its constructor is its only member, so this Add list is the full set of children;
/// registering another event system means adding its line here, at the position that gives the call
/// order wanted.
/// </summary>
public sealed class WorldEventSystems : Feature {

    /// <summary>
    /// Every child creates and activates its collector in its own constructor, so component changes
    /// made to the context before this constructor runs are never reported; only changes made after
    /// it are queued, and they are delivered on the next Execute of this node.
    /// </summary>
    public WorldEventSystems(IContext<WorldEntity> context) {
        // Systems.Execute walks children in the order of these Add calls, so each pass starts here
        // and this system's listeners are the first to be called; a change collected by any child
        // waits until that child's turn in the pass, even if the change happened earlier.
        Add(new WorldProxyAnyServerRespEventSystem(context));
        Add(new WorldAnyAccountPowerEventSystem(context));
        Add(new WorldAchieveAsmtStateEventSystem(context));
        Add(new WorldAchieveLastRewardNoEventSystem(context));
        Add(new WorldAnyActivityCountEventSystem(context));
        Add(new WorldArenaLastMatchTimeEventSystem(context));
        Add(new WorldArmoryColdGearCountEventSystem(context));
        Add(new WorldArmoryAnyColdGearIDEventSystem(context));
        Add(new WorldBadgeAnyAlertOnEventSystem(context));
        Add(new WorldBadgeAnyContDeferEventSystem(context));
        Add(new WorldBadgeAnyContDirtyEventSystem(context));
        Add(new WorldBadgeAnyContNumEventSystem(context));
        Add(new WorldAnyBattleStatusChangedEventEventSystem(context));
        Add(new WorldAnyBattleUnitActiveSkillUsedEventSystem(context));
        Add(new WorldChatAnyGuidEventSystem(context));
        Add(new WorldColBookAnyUnitOpenRewardEventSystem(context));
        Add(new WorldConfLockedEventSystem(context));
        Add(new WorldConfNewAddedEventSystem(context));
        Add(new WorldConsumableAnyValueUpdatedEventSystem(context));
        Add(new WorldContOpenAsmtCountEventSystem(context));
        Add(new WorldContOpenAnyAsmtMisCntEventSystem(context));
        Add(new WorldContOpenAsmtStateEventSystem(context));
        Add(new WorldContOpenAnyPlayCountEventSystem(context));
        Add(new WorldContOpenAnyQuestPointEventSystem(context));
        Add(new WorldContOpenAnyQuestTabEventSystem(context));
        Add(new WorldDepotColdRelicCountEventSystem(context));
        Add(new WorldDepotAnyColdRelicCountEventSystem(context));
        Add(new WorldDepotAnyColdRelicIDEventSystem(context));
        // This sits far ahead of the will-be-destroyed system near the end of the list, so within
        // one pass its listeners are called before those, whatever order the two components were
        // set in.
        Add(new WorldDestroyedEventSystem(context));
        Add(new WorldEmbassyRegionGrowthEventSystem(context));
        Add(new WorldEmbassyRegionLvSyncEventSystem(context));
        Add(new WorldEmbassySkillLevelEventSystem(context));
        Add(new WorldEntryBattleAnyStatusEventSystem(context));
        Add(new WorldEventAnyFadeEventSystem(context));
        Add(new WorldEventMgrAnyConnTimeEventEventSystem(context));
        Add(new WorldEventMgrAnyConnTimeEventTodayEventSystem(context));
        Add(new WorldEventMgrAnyDailyEventEventSystem(context));
        Add(new WorldEventMgrAnyDailyEventEventIDEventSystem(context));
        Add(new WorldEventMgrAnyDailyEventTodayEventSystem(context));
        Add(new WorldEventMgrAnyEventAchieveAsmtFinishedEventSystem(context));
        Add(new WorldEventMgrAnyEventAchieveAsmtIDEventSystem(context));
        Add(new WorldEventMgrAnyEventBoardEventSystem(context));
        Add(new WorldEventMgrAnyEventBoardEventIDEventSystem(context));
        Add(new WorldEventMgrAnyEventBoardTodayEventSystem(context));
        Add(new WorldEventMgrAnyIAREventEventSystem(context));
        Add(new WorldEventMgrAnyIAREventEventIDEventSystem(context));
        Add(new WorldEventMgrAnyIAREventTodayEventSystem(context));
        Add(new WorldEventMgrAnyLoginEventEventSystem(context));
        Add(new WorldEventMgrAnyLoginEventTodayEventSystem(context));
        Add(new WorldFriendFriendEventSystem(context));
        Add(new WorldGachaAnyPickupEventSystem(context));
        Add(new WorldGachaAnyRegionOpenEventSystem(context));
        Add(new WorldGDUnitEventSystem(context));
        Add(new WorldGearAnyGuidEventSystem(context));
        // These two entries are separate systems with separate collectors, so if both react to the
        // same change, each queues and delivers it on its own turn, and the one listed first
        // always calls its listeners first.
        Add(new WorldGearMCItemIDEventSystem(context));
        Add(new WorldGearAnyMCItemIDEventSystem(context));
        Add(new WorldGearPointEventSystem(context));
        Add(new WorldGearUpgradeEventSystem(context));
        Add(new WorldGearAnyUpgradeEventSystem(context));
        Add(new WorldHeroBuffAnySpeedModeEventSystem(context));
        Add(new WorldHeroGrowthAnyExpEventSystem(context));
        Add(new WorldHeroGrowthAnyExpStackedEventSystem(context));
        Add(new WorldHeroGrowthAnyLevelEventSystem(context));
        Add(new WorldHeroGrowthAnyUILevelEventSystem(context));
        Add(new WorldHeroRecordAnyConnDayCountEventSystem(context));
        Add(new WorldHeroRecordAnyConnTimeEventSystem(context));
        Add(new WorldHeroShopAnyAbyssWorldTakenEventSystem(context));
        Add(new WorldHeroShopAnyAbyssWorldUnlockEventSystem(context));
        Add(new WorldHeroShopAnyInAppCentEventSystem(context));
        Add(new WorldHeroShopAnyInAppCountEventSystem(context));
        Add(new WorldHeroShopAnyInAppMailCountEventSystem(context));
        Add(new WorldHeroShopAnySpeWorldTakenEventSystem(context));
        Add(new WorldHeroShopAnySpeWorldUnlockEventSystem(context));
        Add(new WorldHeroShopAnyVipLevelEventSystem(context));
        Add(new WorldHeroShopAnyVipPointEventSystem(context));
        Add(new WorldHeroAnySlotExpandCountEventSystem(context));
        Add(new WorldHeroAnyStateBoolValueEventSystem(context));
        Add(new WorldHeroAnyStateIntValueEventSystem(context));
        // A child whose collector gathered nothing skips its own Execute body, so a frame with no
        // changes costs only the walk through this list.
        Add(new WorldIdleStackAnyBuyCountEventSystem(context));
        Add(new WorldIdleStackAnyDiamondNumEventSystem(context));
        Add(new WorldIdleStackAnyFreeCountEventSystem(context));
        Add(new WorldIdleStackAnyHeroExpEventSystem(context));
        Add(new WorldIdleStackAnyIdleRewardTimeEventSystem(context));
        Add(new WorldIdleStackAnyLastMarqueeTimeEventSystem(context));
        Add(new WorldIdleStackAnyLastStackTimeEventSystem(context));
        Add(new WorldIdleStackAnyMarqueeQueueEventSystem(context));
        Add(new WorldIdleStackAnyQuickHeroExpEventSystem(context));
        Add(new WorldIdleStackAnyStackCountEventSystem(context));
        Add(new WorldIdleStackAnyStackSecondsEventSystem(context));
        Add(new WorldIncidentAnyAddEventSystem(context));
        Add(new WorldIncidentAnyIDEventSystem(context));
        Add(new WorldIncidentAnyRecordEventSystem(context));
        Add(new WorldInfiDgnAnyAbyssEventSystem(context));
        Add(new WorldInfiDgnAnyAbyssBuffEventSystem(context));
        Add(new WorldInvenAnyItemCountEventSystem(context));
        Add(new WorldInvenAnyItemForInvenEventSystem(context));
        Add(new WorldInvenAnyItemIDEventSystem(context));
        Add(new WorldListenerAnyVaultCurrencyEventSystem(context));
        Add(new WorldMainDungeonAnyZoneEventSystem(context));
        Add(new WorldMarketPrdInstEventSystem(context));
        Add(new WorldAnyNightmareAnyNightmareEventSystem(context));
        Add(new WorldOfficeSearchSlotEventSystem(context));
        Add(new WorldPartyAnyInitStateEventSystem(context));
        Add(new WorldPartyUnitEidsEventSystem(context));
        Add(new WorldPassiveEffectAnyInstEventSystem(context));
        Add(new WorldProxyAnyEarnValuEventSystem(context));
        Add(new WorldQuestAnyInstsEventSystem(context));
        Add(new WorldRacAnyCountsEventSystem(context));
        Add(new WorldRacAnyIDEventSystem(context));
        Add(new WorldRankTopOrderEventSystem(context));
        Add(new WorldRankAnyTopOrderEventSystem(context));
        Add(new WorldRelicAnyGuidEventSystem(context));
        Add(new WorldRelicMCItemIDEventSystem(context));
        Add(new WorldRelicAnyOfferBoughtEventSystem(context));
        Add(new WorldRelicAnyUserSetEffectEventSystem(context));
        Add(new WorldShopAnyCRMEventSystem(context));
        Add(new WorldShopAnyDisplayEventSystem(context));
        Add(new WorldShopAnyPassEventSystem(context));
        Add(new WorldShopAnyPassReqEventSystem(context));
        Add(new WorldShopAnyShopPrdEventSystem(context));
        Add(new WorldShopAnySubscrEventSystem(context));
        Add(new WorldSocialPlayerInfoEventSystem(context));
        Add(new WorldSocialAnyPlayerInfoEventSystem(context));
        Add(new WorldStoryBookStateEventSystem(context));
        // Listener callbacks run inside their system's Execute, so a value a listener sets is
        // reported in the same pass only if the system watching that value comes later in this
        // list. For example, a UIStatHP listener that sets UIStatTotalAtk has that change
        // delivered in the same pass, because the TotalAtk system is listed after HP, while one
        // that sets UIStatAD, whose system is this line, waits for the next Execute.
        Add(new WorldUIStatADEventSystem(context));
        Add(new WorldUIStatADAmpEventSystem(context));
        Add(new WorldUIStatADDefEventSystem(context));
        Add(new WorldUIStatADDmgReduceEventSystem(context));
        Add(new WorldUIStatADDodEventSystem(context));
        Add(new WorldUIStatADHitEventSystem(context));
        Add(new WorldUIStatADIgnoreDefEventSystem(context));
        Add(new WorldUIStatADPeneEventSystem(context));
        Add(new WorldUIStatADResEventSystem(context));
        Add(new WorldUIStatAPEventSystem(context));
        Add(new WorldUIStatAPAmpEventSystem(context));
        Add(new WorldUIStatAPDefEventSystem(context));
        Add(new WorldUIStatAPDmgReduceEventSystem(context));
        Add(new WorldUIStatAPDodEventSystem(context));
        Add(new WorldUIStatAPHitEventSystem(context));
        Add(new WorldUIStatAPIgnoreDefEventSystem(context));
        Add(new WorldUIStatAPPeneEventSystem(context));
        Add(new WorldUIStatAPResEventSystem(context));
        Add(new WorldUIStatAtkDelayEventSystem(context));
        Add(new WorldUIStatAtkRangeEventSystem(context));
        Add(new WorldUIStatCooltimeEventSystem(context));
        Add(new WorldUIStatCriDmgEventSystem(context));
        Add(new WorldUIStatCriDmg_PEventSystem(context));
        Add(new WorldUIStatCridResEventSystem(context));
        Add(new WorldUIStatCriRateEventSystem(context));
        Add(new WorldUIStatHealIncEventSystem(context));
        Add(new WorldUIStatHPEventSystem(context));
        Add(new WorldUIStatHPRestoreEventSystem(context));
        Add(new WorldUIStatMoveSpeedEventSystem(context));
        Add(new WorldUIStatTotalAmpEventSystem(context));
        Add(new WorldUIStatTotalAtkEventSystem(context));
        Add(new WorldUIStatTotalDefEventSystem(context));
        Add(new WorldUIStatTotalDmgReduceEventSystem(context));
        Add(new WorldUIStatTotalDodEventSystem(context));
        Add(new WorldUIStatTotalHitEventSystem(context));
        Add(new WorldUIStatTotalIgnoreDefEventSystem(context));
        Add(new WorldUIStatTotalPeneEventSystem(context));
        Add(new WorldUIStatTotalResEventSystem(context));
        Add(new WorldUnitAscendAvailEventSystem(context));
        Add(new WorldUnitAnyAscendAvailEventSystem(context));
        Add(new WorldUnitFollowLevelEventSystem(context));
        Add(new WorldUnitGearPartGAEventSystem(context));
        Add(new WorldUnitGearPartGABetterAvailEventSystem(context));
        Add(new WorldUnitGearPartGBEventSystem(context));
        Add(new WorldUnitGearPartGBBetterAvailEventSystem(context));
        Add(new WorldUnitGearPartGCEventSystem(context));
        Add(new WorldUnitGearPartGCBetterAvailEventSystem(context));
        Add(new WorldUnitAnyGuidEventSystem(context));
        Add(new WorldAnyUnitMapIdEventSystem(context));
        Add(new WorldUnitUpperPassiveSkillLevelEventSystem(context));
        Add(new WorldUnitUpperPassiveSkillLevelUpAvailEventSystem(context));
        // Near the end of the list, so this system's listeners run after almost all other
        // listeners in a pass, and changes those listeners make reach only the few systems still
        // below it in that same pass.
        Add(new WorldAnyUnitWillBeDestroyedEventSystem(context));
        Add(new WorldUserAnyChatChannerNoEventSystem(context));
        Add(new WorldUserAnyConfigBoolValueEventSystem(context));
        Add(new WorldUserAnyConfigForDayEventSystem(context));
        Add(new WorldUserAnyConfigIntValueEventSystem(context));
        Add(new WorldUserAnyConfigStringValueEventSystem(context));
        Add(new WorldUserAnyGreetingEventSystem(context));
        Add(new WorldUserAnyNickChangeCountEventSystem(context));
        // Nickname listeners here run one step before portrait listeners on the next line whenever
        // both components change between two Execute calls, whatever order the two changes were
        // made in.
        Add(new WorldUserAnyNickNameEventSystem(context));
        Add(new WorldUserAnyPortraitEventSystem(context));
        Add(new WorldAnyVaultUnitForERPsEventSystem(context));
        Add(new WorldAnyVaultValueEventSystem(context));
        Add(new WorldWSAnyPlayCountEventSystem(context));
        // Open-loading-window listeners are called before close-loading-window listeners in the
        // same pass, and both come after every other event system, so all other listeners for that
        // frame have already run.
        Add(new WorldEventAnyOpenLoadingWindowEventSystem(context));
        // Calling DeactivateReactiveSystems on this node stops every child's collector and drops
        // what it held, so changes made while deactivated are not delivered after
        // ActivateReactiveSystems; ClearReactiveSystems drops pending changes but keeps
        // collecting.
        Add(new WorldEventAnyCloseLoadingWindowEventSystem(context));
    }
}
