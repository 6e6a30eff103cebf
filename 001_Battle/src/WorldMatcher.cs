using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed partial class WorldMatcher {

    /// <summary>
    /// Each slot is static, so a single matcher per component is shared by every system and every
    /// context that uses WorldEntity. A value stored here is visible process-wide. The slots are
    /// not readonly, so nothing here stops a later write from replacing a matcher other code
    /// already holds.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherId;
    /// <summary>
    /// Slots come in groups that share a stem, such as X, XListener and AnyXListener. Each name is
    /// its own field with its own matcher, so filling one slot never fills the others in its group.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldAccountPower;
    /// <summary>
    /// The fields run in ordinal order, with uppercase letters sorting before lowercase ones.
    /// Keeping that order when adding a slot makes a missing or duplicate stem easy to spot.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldAchieveAsmtState;
    /// <summary>
    /// A Listener slot and the slot without the suffix are distinct members. Renaming either one
    /// means renaming every reference to that exact field.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldAchieveAsmtStateListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAchieveGroupID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAchieveLastRewardNo;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAchieveLastRewardNoListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldActivity;
    static Entitas.IMatcher<WorldEntity> _matcherWorldActivityCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldActivityKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldActivityReceive;
    /// <summary>
    /// The Any...Listener fields are grouped here by prefix, separate from the components they
    /// relate to. Their names therefore sort apart from the matching component slot.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyAccountPowerListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyActivityCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyBattleStatusChangedEventListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyBattleUnitActiveSkillUsedListener;
    /// <summary>
    /// The stem repeats the word, as in AnyNightmareAnyNightmare. The field name is used as it
    /// stands, and any reference must spell it the same way.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyNightmareAnyNightmareListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyUnitMapIdListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyUnitWillBeDestroyedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyVaultUnitForERPsListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldAnyVaultValueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArenaArenaRank;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArenaLastMatchTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArenaLastMatchTimeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArmoryAnyColdGearIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArmoryColdGearCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArmoryColdGearCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldArmoryColdGearID;
    /// <summary>
    /// The Obj suffix names a different slot from the plain ColdGearID slot. The two are not
    /// interchangeable.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldArmoryColdGearIDObj;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeAlertOn;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeAnyAlertOnListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeAnyContDeferListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeAnyContDirtyListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeAnyContNumListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeContDefer;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeContDirty;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeContNum;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBadgeTargetID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBattleStatusChangedEvent;
    static Entitas.IMatcher<WorldEntity> _matcherWorldBattleUnitActiveSkillUsed;
    static Entitas.IMatcher<WorldEntity> _matcherWorldChatAnyGuidListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldChatGuid;
    static Entitas.IMatcher<WorldEntity> _matcherWorldChatMessage;
    static Entitas.IMatcher<WorldEntity> _matcherWorldColBookAnyUnitOpenRewardListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldColBookUnitOpenReward;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConfLocked;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConfLockedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConfNewAdded;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConfNewAddedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConnTimeNetPend;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConnTimeNow;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConnTimeToAdd;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConsumableAnyValueUpdatedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConsumableUpdateTarget;
    static Entitas.IMatcher<WorldEntity> _matcherWorldConsumableValueUpdated;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAnyAsmtMisCntListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAnyPlayCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAnyQuestPointListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAnyQuestTabListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAsmtCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAsmtCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAsmtMisCnt;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAsmtState;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenAsmtStateListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenOpenID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenPlayCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenQuestPoint;
    static Entitas.IMatcher<WorldEntity> _matcherWorldContOpenQuestTab;
    static Entitas.IMatcher<WorldEntity> _matcherWorldCreateDate;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDepotAnyColdRelicCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDepotAnyColdRelicIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDepotColdRelicCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDepotColdRelicCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDepotColdRelicID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDepotColdRelicIDObj;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDestroyed;
    static Entitas.IMatcher<WorldEntity> _matcherWorldDestroyedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassyRegionGrowth;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassyRegionGrowthListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassyRegionLvSync;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassyRegionLvSyncListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassyRegionRegionID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassySkillKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassySkillLevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEmbassySkillLevelListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEntryBattleAnyStatusListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEntryBattleStatus;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventAnyCloseLoadingWindowListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventAnyFadeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventAnyOpenLoadingWindowListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventCloseLoadingWindow;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventFade;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyConnTimeEventListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyConnTimeEventTodayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyDailyEventEventIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyDailyEventListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyDailyEventTodayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyEventAchieveAsmtFinishedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyEventAchieveAsmtIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyEventBoardEventIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyEventBoardListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyEventBoardTodayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyIAREventEventIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyIAREventListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyIAREventTodayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyLoginEventListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrAnyLoginEventTodayListener;
    /// <summary>
    /// The EventMgr slots form families of four to six fields for each event kind: Event, EventID,
    /// Today, and the matching Any listeners. Adding a new event kind means adding each member of
    /// its family as a separate field.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrConnTimeEvent;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrConnTimeEventEventID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrConnTimeEventToday;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrDailyEvent;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrDailyEventEventID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrDailyEventToday;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrEventAchieveAsmtFinished;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrEventAchieveAsmtID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrEventBoard;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrEventBoardEventID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrEventBoardToday;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrIAREvent;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrIAREventEventID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrIAREventToday;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrLoginEvent;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrLoginEventEventID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventMgrLoginEventToday;
    static Entitas.IMatcher<WorldEntity> _matcherWorldEventOpenLoadingWindow;
    static Entitas.IMatcher<WorldEntity> _matcherWorldFinishedTutorialIDSet;
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFrPoint;
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFrReco;
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFriend;
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendFriendListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldFriendUIDKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGDGear;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGDRelic;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGDUnit;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGDUnitListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaAnyPickupListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaAnyRegionOpenListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaPickup;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGachaRegionOpen;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearAnyGuidListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearAnyMCItemIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearAnyUpgradeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearGuid;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearMCItemID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearMCItemIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearPoint;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearPointListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearUnitGuid;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearUpgrade;
    static Entitas.IMatcher<WorldEntity> _matcherWorldGearUpgradeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHelpMats;
    /// <summary>
    /// The spelling Stonger is part of the identifier. Correcting it here alone would break every
    /// reference that uses the current name.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldHelpStonger;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHelpTeam;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroAnySlotExpandCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroAnyStateBoolValueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroAnyStateIntValueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroBuffAnySpeedModeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroBuffSpeedMode;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGameBeginTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyExpListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyExpStackedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyLevelListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthAnyUILevelListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthExp;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthExpStacked;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthLevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroGrowthUILevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroHighKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroHighValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroOTRTaken;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordAnyConnDayCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordAnyConnTimeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordConnDayCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroRecordConnTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAbyssWorldTaken;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAbyssWorldUnlock;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyAbyssWorldTakenListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyAbyssWorldUnlockListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyInAppCentListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyInAppCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyInAppMailCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnySpeWorldTakenListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnySpeWorldUnlockListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyVipLevelListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopAnyVipPointListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopInAppCent;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopInAppCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopInAppMailCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopSpeWorldTaken;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopSpeWorldUnlock;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopVipLevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroShopVipPoint;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroSlotExpandCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroSlotExpandSlotLimitID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStateBoolKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStateBoolValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStateIntKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStateIntValue;
    /// <summary>
    /// The HeroStats slots pair each stem with a Values twin, for example Faction and
    /// FactionValues. Each twin is an independent matcher field.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFacFam;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFacFamValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFaction;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFactionValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamGr;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamGrFac;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamGrFacValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamGrValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamSet;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamSetValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamily;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsFamilyValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsGrade;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsGradeSet;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsGradeSetValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsGradeValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsItemCat;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsItemCatValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRegion;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRegionFam;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRegionFamValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRegionGr;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRegionGrValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRegionValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRelic;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsRelicValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsSpecialty;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsSpecialtyValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsUnit;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsUnitLv;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsUnitLvValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroStatsUnitValues;
    static Entitas.IMatcher<WorldEntity> _matcherWorldHeroVillageOpens;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyBuyCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyDiamondNumListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyFreeCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyHeroExpListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyIdleRewardTimeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyLastMarqueeTimeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyLastStackTimeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyMarqueeQueueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyQuickHeroExpListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyStackCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackAnyStackSecondsListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackBuyCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackDiamondNum;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackFreeCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackHeroExp;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackIdleRewardTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackLastMarqueeTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackLastStackTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackMarqueeQueue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackQuickHeroExp;
    /// <summary>
    /// QuickValu and Valu are the field names as written. Code that refers to them must use these
    /// exact spellings.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackQuickValu;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackStackCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackStackSeconds;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIdleStackValu;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIncidentAdd;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIncidentAnyAddListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIncidentAnyIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIncidentAnyRecordListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIncidentID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldIncidentRecord;
    /// <summary>
    /// AbyssBuff comes before Abyss here, which breaks the otherwise sorted run. Searching by
    /// position alone could miss it.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldInfiDgnAbyssBuff;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInfiDgnAbyss;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInfiDgnAnyAbyssBuffListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInfiDgnAnyAbyssListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInvenAnyItemCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInvenAnyItemForInvenListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInvenAnyItemIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInvenItemCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInvenItemForInven;
    static Entitas.IMatcher<WorldEntity> _matcherWorldInvenItemID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldLastAddDate;
    static Entitas.IMatcher<WorldEntity> _matcherWorldLearnGuideFinished;
    static Entitas.IMatcher<WorldEntity> _matcherWorldLearnGuideID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldLearnGuideStepIDs;
    static Entitas.IMatcher<WorldEntity> _matcherWorldListenerAnyVaultCurrencyListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldListenerUI;
    static Entitas.IMatcher<WorldEntity> _matcherWorldListenerVaultCurrency;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMainDungeonAnyZoneListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMainDungeonZone;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMarketPrdGuid;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMarketPrdInst;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMarketPrdInstListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMarketSetID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMarketSetOpenID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMessageGUID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMessageValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMsgMgrMsgID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldMsgMgrMsgState;
    static Entitas.IMatcher<WorldEntity> _matcherWorldNightmareNightmare;
    static Entitas.IMatcher<WorldEntity> _matcherWorldOfficeSearchMainID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldOfficeSearchSlot;
    static Entitas.IMatcher<WorldEntity> _matcherWorldOfficeSearchSlotListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyAnyInitStateListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyDefaultModified;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyEnemy;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyInitState;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyRelicRegionSetAvailHash;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyUnitEids;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPartyUnitEidsListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectAnyInstListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectData;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectEmbassyEffectKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectGearBasicStat;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectInst;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectOpenedLv;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectPartyInfo;
    static Entitas.IMatcher<WorldEntity> _matcherWorldPassiveEffectStatIndex;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyAnyEarnValuListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyAnyServerRespListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyEarnValu;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyServerResp;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyUnitRemovedFromParty;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyUpdateAccountPower;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyUpdateUIStat;
    static Entitas.IMatcher<WorldEntity> _matcherWorldProxyUpdateUserNightmareBuff;
    static Entitas.IMatcher<WorldEntity> _matcherWorldQuestAnyInstsListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldQuestInsts;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRacAnyCountsListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRacAnyIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRacCounts;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRacCurrentPlayingID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRacID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRankAnyTopOrderListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRankOrderTableID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRankRewardOrderTaken;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRankTopOrder;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRankTopOrderListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicAnyGuidListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicAnyOfferBoughtListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicAnyUserSetEffectListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicEffectIDs;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicEnemyDisplayedGuids;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicGuid;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicHelperService;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicMCItemID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicMCItemIDListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicOfferBought;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicOfferIndex;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicOfferRefreshTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldRelicUserSetEffect;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopAnyCRMListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopAnyDisplayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopAnyPassListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopAnyPassReqListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopAnyShopPrdListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopAnySubscrListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopCRM;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopCRMID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopCustomValu;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopDisplay;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopDisplayID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopPass;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopPassIndex;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopPassReq;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopShopPrd;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopShopPrdID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopSubscr;
    static Entitas.IMatcher<WorldEntity> _matcherWorldShopSubscrID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialAnyPlayerInfoListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialArenaLoopRecord;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialPartySubID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialPlGaUID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialPlayerInfo;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialPlayerInfoListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldSocialPlayerInfoUpdateTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldStoryBookID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldStoryBookStartVal;
    static Entitas.IMatcher<WorldEntity> _matcherWorldStoryBookState;
    static Entitas.IMatcher<WorldEntity> _matcherWorldStoryBookStateListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldTestPowerLimitOff;
    /// <summary>
    /// The UIStat block places the base stat, such as AD, after its Amp variant, so Amp sorts
    /// first. Each stat has its own Listener slot, and adding a stat means adding both fields.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADAmp;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADAmpListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAD;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADDef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADDefListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADDmgReduce;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADDmgReduceListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADDod;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADDodListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADHit;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADHitListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADIgnoreDef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADIgnoreDefListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADPene;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADPeneListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADRes;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatADResListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPAmp;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPAmpListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAP;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPDef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPDefListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPDmgReduce;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPDmgReduceListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPDod;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPDodListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPHit;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPHitListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPIgnoreDef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPIgnoreDefListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPPene;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPPeneListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPRes;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAPResListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAtkDelay;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAtkDelayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAtkRange;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatAtkRangeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCooltime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCooltimeListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCriDmg;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCriDmgListener;
    /// <summary>
    /// The underscore in CriDmg_P is part of the identifier. CriDmg_P and CriDmg are separate slots
    /// with separate listeners.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCriDmg_P;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCriDmg_PListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCriRate;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCriRateListener;
    /// <summary>
    /// CridRes is spelled as shown and is not the same slot as CriRate or any other Cri field.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCridRes;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatCridResListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatHP;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatHPListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatHPRestore;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatHPRestoreListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatHealInc;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatHealIncListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatInfo;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatMoveSpeed;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatMoveSpeedListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalAmp;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalAmpListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalAtk;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalAtkListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalDef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalDefListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalDmgReduce;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalDmgReduceListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalDod;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalDodListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalHit;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalHitListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalIgnoreDef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalIgnoreDefListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalPene;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalPeneListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalRes;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatTotalResListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUIStatUpdatePartyInfo;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitActiveSkillCurrentID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitAnyAscendAvailListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitAnyGuidListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitAscendAvail;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitAscendAvailListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitBodyLevel;
    /// <summary>
    /// WorldUnit sorts after WorldUnitBodyLevel here, not first in the Unit run. Both are distinct
    /// fields.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnit;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitDefaultPowerBaseUnits;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitDefaultPower;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitDefaultPowerUpdateDirty;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitFollowLevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitFollowLevelListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGABetterAvail;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGABetterAvailListener;
    /// <summary>
    /// The GearPart slots repeat for GA, GB and GC, four fields each: part, part listener,
    /// BetterAvail, and BetterAvail listener. Adding another part means adding all four.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGA;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGAListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGBBetterAvail;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGBBetterAvailListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGB;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGBListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGCBetterAvail;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGCBetterAvailListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGC;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGearPartGCListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitGuid;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitHelperService;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitMap;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitMapId;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitOldLevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitRarityOverride;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitStageGearOverride;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitStageStatRate;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitTestBattleActiveSkillForbidden;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitTestBattleMoveForbidden;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitTestBattleNormalAtkForbidden;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitUIStatRef;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevel;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevelListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevelUpAvail;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitUpperPassiveSkillLevelUpAvailListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUnitWillBeDestroyed;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAccountInfo;
    /// <summary>
    /// ChatChanner is the identifier's spelling. The AnyChatChannerNoListener and ChatChannerNo
    /// slots must match it exactly.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyChatChannerNoListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyConfigBoolValueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyConfigForDayListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyConfigIntValueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyConfigStringValueListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyGreetingListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyNickChangeCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyNickNameListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserAnyPortraitListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserArenaBattleCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserChatChannerNo;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserConfigBoolValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserConfigForDay;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserConfigIntValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserConfigKey;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserConfigStringValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserCreatePlayerTime;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserGameUserID;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserGreeting;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserNickChangeCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserNickName;
    /// <summary>
    /// The User slots such as Owned and Self carry no value in their names. Each is still a
    /// separate matcher field like any other.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserOwned;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserPortrait;
    static Entitas.IMatcher<WorldEntity> _matcherWorldUserSelf;
    static Entitas.IMatcher<WorldEntity> _matcherWorldVaultCrnType;
    static Entitas.IMatcher<WorldEntity> _matcherWorldVaultUnitForERPs;
    static Entitas.IMatcher<WorldEntity> _matcherWorldVaultValue;
    static Entitas.IMatcher<WorldEntity> _matcherWorldWSAnyPlayCountListener;
    static Entitas.IMatcher<WorldEntity> _matcherWorldWSPlayCount;
    static Entitas.IMatcher<WorldEntity> _matcherWorldWSPlayKey;
    /// <summary>
    /// This is the last slot. A new component slot belongs at its sorted position within the list,
    /// not simply appended here, so the ordering stays consistent.
    /// </summary>
    static Entitas.IMatcher<WorldEntity> _matcherWorldWorldInstService;
}
