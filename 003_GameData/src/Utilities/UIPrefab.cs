/*
 * Holds two fixed sets of UI prefab path strings. PREFIX holds leading path fragments, and ALL
 * holds full prefab paths grouped under area comments. Both are public static readonly
 * HashSet<string> fields: the references cannot be reassigned, but any code can add or remove
 * entries at run time. Lookups use the default string comparer, which is ordinal and
 * case-sensitive, so a path must match an entry character for character, including its casing and
 * slashes.
 */
using System.Collections.Generic;

namespace Utilities
{
	/// <summary>
	/// UI Prefab 경로 정보를 가지고 있는 클래스
	/// </summary>
	public static class UIPrefab
	{
		/// <summary>
		/// Entries are fragments, not whole paths. Most end in a slash and name a folder. A few,
		/// such as "Common/Talent" and "Help", end partway through a name, so under a starts-with
		/// test they would also cover any longer name that begins with them. A HashSet answers only
		/// exact-string membership, so testing a path against these fragments means walking the
		/// entries.
		/// </summary>
		public static readonly HashSet<string> PREFIX = new HashSet<string>
        {
            "GDPR/",
            "UnitThumbnails/", // the collection book's unit portraits (ui_new)
            "ContTest/",
            "Common/Unit/FX_Equip",
            "Common/SimpleHelp_",
            "Common/Talent",
            "Common/ActiveSkillType/",
            "Common/Valu/Frame/",
            "Common/RegionIcon/",
            "Common/SkillTypeIcon/",
            "Common/GradeIcon/",
            "Common/EquipmentGradeIcon/",
            "Common/RelicSetIcon/",
            "Common/MonsterCardIcon/",
            "Common/DungeonDropIcon/",
            "Common/RegionScene",
            "Common/EffectLayer/TakeIdleRewardIconImageShip",
            "Common/EffectLayer/TakeIdleRewardValuIconShip",
            "Hall/HallCautionPopup",
            "Guide/",
            "UnitCard/Frame/",
            "VillageLibrary/CoverThumbnail",
            "VillageLibrary/Cover",
            "Room/RewardTypeIcon/",
            "UnitCard/GradeBackground/",
            "Eclipse/",
            "EntryBattle/",
            "OptionMenu/",
            "Common/BoxCardIcon/",
            "WorldMap/",
            "TestBattle/",
            "Images/",
            "UIImage/",
            "WorldMap/",
            "ThumbnailImage/UnitThumbnail/",
            "Icons/",
            "IconComponent/",
            "Hall/",
            "Embassy/BonusEffectIcons/",
            "Embassy/SkillIcons/",
            "Embassy/RegionIcons/",
            "Embassy/RegionBg/",
            "MainScreen/MainLobby/ProgressMapBackgrounds/",
            "MainScreen/MainLobby/ProgressMapFlags/",
            "Backgrounds/",
            "Market/",
            "TrainStation/",
            "MailBox/MailIcons/",
            "VillageStation/ImageText/",
            "VillageStation/RegionTrainBg/",
            "MainLobby/",
            "Pub/",
            "Battle/",
            "UI/Units/",
            "Units/",
            "SceneUI/",
            "VillageOffice/RankingRegionHead/",
            "VillageOffice/RankingRegionIcon/",
            "Dungeon/Nightmare/Prefabs/",
            "Dungeon/Debuff/",
            "Dungeon/Buff/",
            "Help"
        };

        /// <summary>
        /// Holds whole prefab paths, so a name matches only when it equals one entry. Bare names
        /// such as "SystemPopup" and folder-qualified ones such as "System/SystemPopup" both appear
        /// and count as different strings, as do names that differ only in case. The grouping
        /// comments inside the initializer have no effect on the set, and enumerating the set is
        /// not guaranteed to follow the listed order.
        /// </summary>
        public static readonly HashSet<string> ALL = new HashSet<string>
        {
            // Scene UI
            "LaunchSceneUI",
            "LoadingSceneUI",
            "SystemPopup",
            "ServerCheckPopup",
            "UpdateRequirePopup",
            "System/SystemPopup",
            
            "ToastMessage",
            "MarqueeMessage",
            
            "Blacksmith/GearPicker",
            "MainScreen/Boutique/UnitCardSlot",

            // Common
            "Dungeon/DungeonChargePopup",
            "Dungeon/DungeonBuffNuffPopup",
            "Dungeon/DungeonMopupPopup",
            "EnterAnimation",
            "ZoneEnterPopup",
            "FieldBattle",
            "FieldBattleVictoryResult",
			"FieldBattleDefeatResult",
            "Common/BadgeDot",
            "Common/BottomMenu",
            "Common/BottomMenu_02",
            "Common/BossReward",
            "Common/CommonScrollPopup",
            "Common/FlyingGold",
            "Common/Popup",
            "Common/SnapshotInst",
            "Common/Synergy_FX",
            "Common/Unit/StatChangedEffectLayer",
            "Common/Unit/StatEff",
            "Common/Unit/UnitDetailInfo",
			"Common/Unit/UnitDetailInfoEquipGear",
			"Common/Unit/UnitDetailInfoEquipGearRow",
            "Common/Unit/UnitBaseInfo",
            "Common/Unit/WornEquipInfo",
            "Common/Unit/UnitDetailStatInfo",
            "Common/Unit/UnitDetailinfoHighSkillPopup",
            "Common/Unit/UnitSkillRow",
            "Common/Unit/UnitSynergyRow",
            "Common/Unit/UnitViewWorld",
            "Common/Unit/PassiveTooltip",
            "Common/Unit/RoleTooltip",
            "Common/Unit/RegionTooltip",
            "Common/Unit/SkillTooltip",
            "Common/Unit/UnitPassiveSkillInfoPopup",
            "Common/Unit/UnitCombinationSynergyInfoPopup",
            "Common/Unit/UnitAdditionalAbilityInfoPopup",
            "Common/Unit/UnitBaseInfoGradePopup",
            "Common/Valu/BoxCard",
            "Common/Valu/CurrencyCard",
            "Common/Valu/InventoryCard",
            "Common/Valu/MonsterCard",
            "Common/Valu/RelicPotCard",
            "Common/Valu/FamilyPieceCard",
            "Common/Valu/RegionPieceCard",
            "Common/Valu/HeroXPCard",
            "Common/Valu/RelicCard",
            "Common/Valu/GearCard",
            "Common/Valu/ValuIcon",
			"Common/ValuEarnText",
			"Common/ValuNoneText",
			"Common/Valu/ValuCardSlot",
			"Common/BuyTicketPopup",
			"Common/Valu/InventoryCardSlot",

            // Mailbox
            "Mailbox/Mailbox",
            "Mailbox/MailboxRow",
            "Mailbox/MailDetailInfo",
			"Mailbox/MailboxAllDeleteAlertPopup",

            // Market
            "Market/Market",
			"Market/Home",
			"Market/Limited",
            "Market/Limmited_old",
            "Market/Package",
			"Market/Gacha",
            "Market/PlayMarket",
			"Market/Subscription",
            "Market/Pass",
            "Market/GrowUpPassRow",
            "Market/GoodsDetailinfo",
            "Market/LocalClearPassRow",
			"Market/ProbabilityPopup",

			// Museum
			"Museum/RelicLevelUpParticle",

            // AlchemistHouse
            "AlchemistHouse/MonsterCardDetailInfo",
            "AlchemistHouse/MonsterCardSellPopup",
            "AlchemistHouse/MonsterCardSlot",

            // Hall
            "Hall/UpgradeBaseCardSelect",
            "Hall/UpgradeMetrialCardSelect",
            "Hall/UpgradeInfo",
            "Hall/UpgradeCompleted",
            "Hall/InitMaterialPopup",
            "Hall/TempleUpgradeShowing",

            // Pub
            "Pub/QuestInst",
            "Pub/QuestRow",
            "Pub/AchievementRow",
            "Pub/AchievementRow_02",

            // Scene UI
            "SceneUI/LoadingSceneUI",
            "MainScreen/BattleSceneUI",
            "MainScreen/TestMainSceneUI",

            // Popups
            "UnitCard/UnitCard",

            "VillageLibrary/LibrarySubChapter",
            "VillageLibrary/PlayingStoryBookRow",
            "VillageLibrary/StoryBookCell",

            // ManageParty
            "ManageParty/ManageParty",
            "ManageParty/AboutOutFieldDeckEffectPopup",
            "ManageParty/ManagePartySavePopup",
            "ManageParty/ManagePartySameUnitChange",

            // TestBattle
            "Battle/Party/TestStatPanel",
            "Battle/Party/TestLogPopup",
            "Battle/Party/TestLogRow",
            "Battle/Party/TestLogMonRow",
            "Battle/Party/ScoreSetInfoPopup",
            "Battle/EntryBattlePausePopup",
            "Battle/EntryBattleResult",
            
	        "Pub/Pub",
	        "Pub/BeginnerWelcomeQuest",
	        "Pub/BeginnerWelcomeQuestRow",
	        "Pub/BeginnersQuestPointRewardRow",
	        
	        "Museum/Museum",
	        
            "VillageLibrary/VillageLibrary",

            "MainScreen/Boutique/BoutiqueInven",
            "Boutique/BoutiqueDisassembly",

            "MainScreen/Village/VillageTab",

            "AlchemistHouse/AlchemistHouse",

            "Temple/Temple",

            "Hall/Hall",
            "Hall/NecromanticPopup",
            "Hall/ResetScene/UnitReset",
            "Hall/AscensionScene/UnitAscension",
            "Hall/HallEasyCombinationPopup",
            "Hall/EasyCombinationRow",

            "Embassy/Embassy",
            "Embassy/EmbassyResetPopup",
            "Embassy/EmbassyInfoPopup",
            "Embassy/EmbassyEnterPopup",
            "Embassy/EmbassyLevelSlotPopup",
            "Embassy/EmbassyDevelopPopup",
            "Embassy/FX_EmbassyLvup",
            "Embassy/FX_EmbassyRegionLvup",
            "Embassy/EmbassyDevelopRow",
            "Embassy/EmbassyLevelEffectPopup",

            "Concert/Concert",
            "Concert/ConcertPopup",
            "Concert/ConcertScoreDetailPopup",

            "ExpandInventoryPopup",

            //Dungeon
            "DungeonBuffNuffPopupNew",

            "AbyssBattle",
            "AbyssFloorView",
            "AbyssBattleDefeatResult",
            "AbyssBattleVictoryResult",
            "AbyssBattleBuffSelect",
            "DungeonAbyssMain",
            "DungeonAbyss",
            "ResetAbyssBuffPopup",

            "IncidentDefenseBattle",
            "IncidentDefenseBattleVictoryResult",
            "IncidentDpsBattle",
            "IncidentDpsBattleVictoryResult",
            "IncidentSlimeBattle",
            "IncidentSlimeBattleVictoryResult",

            "Dungeon",
            "DungeonSub",
            "DungeonMopupPopup",

            "AssaultDungeonPopup",
            "AssaultDungeonLobby",

            "AssaultBattle",
            "AssaultBattleDefeatResult",
            "AssaultBattleVictoryResult",

            "ClashDungeonPopup",
            "ClashDungeonLobby",
            "ClashBattle",
            "ClashBattleDefeatResult",
            "ClashBattleVictoryResult",

            "DungeonNightmareMain",
            "NightmareDungeonLobby",
            "DungeonNightmareSkip",
            "DungeonNightmareSkipEnterPopup",
            
            "NightmareEffectIcon",
            "NightmareBattle",
            "NightmareBattleDefeatResult",
            "NightmareBattleVictoryResult",
            "DungeonNightmareWeekReward",
            "DungeonNightmareDebuffOpenPopup",

            // Collect Book
            "VillageLibrary/MonsterCollectBookCardDetail",
            "VillageLibrary/RelicCollectBookCardDetail",
		    "VillageLibrary/EquipmentCollectBookCardDetail",
            "VillageLibrary/ItemAbilityRow",
            
            "VillageLibrary/CollectBookUnitCard",
            "VillageLibrary/CollectBookUnitCardSlot",
            "VillageLibrary/UnitCollectBookTree",
            "VillageLibrary/UnitCollectBookSynopsys",
            "VillageLibrary/UnitCollectBookCardDetail",
            "VillageLibrary/HashTagInfoRow",

            // Event
            "Event/Event",
            "Event/AttendanceEvent",
            "Event/AttendanceEventRow",
            "Event/AccumulateEvent",
            "Event/AccumulateEventRow",
            "Event/FirstPaymentEvent",
            "Event/NewbieEventWindow",
			"Event/FreshManRepresentWindow",
			"Event/FreshmanRepresentEventRow",
            "Event/ConnAccountEventWindow",
			"Event/AttendanceEventWindow",
            "Event/NightmareEventWindow",

			"Inven/Inventory",
            "Inven/InventoryCardInfoPopup",
            "Inven/InventoryAccumulateItemPopup",
            "Inven/InventoryCurruncyItemPopup",
            "Inven/InventoryUnavailablePopup",
            "Inven/InventoryCurrencyPopup",
            "Inven/InventoryAvailablePopup",
			"Inven/InventorySoulDetailPopup",
			"Inven/MultipleChoiceRewardBoxSingular",
			"Inven/MultipleChoiceRewardInfo",
			"Inven/InventorySellPopup",

            "MainScreen/MainLobby/MainLobby",
            "MainScreen/MainLobby/FX_AutoHunting_DropGold",
            "MainScreen/MainLobby/FX_AutoHunting_DropCrystal",
            "MainScreen/MainLobby/FX_AutoHunting_DropEssence",
            "MainScreen/MainLobby/Chat/ChatRow",
            "MainScreen/MainLobby/Text_ToolTip",
            "MainScreen/MainLobby/ZoneReward_Popup",
            "MainScreen/MainLobby/AutoHuntingRewardPopup",
            "MainScreen/WorldMap/NewWorldMap",
            "MainScreen/MainLobby/GetSoonRewardPopup",

            "Reinforce/Reinforce",
            "Reinforce/ReinforceAlertPopup",
            "Reinforce/ReinforcePopup",

            "VillageMarket/VillageMarket",
            "VillageMarket/VillageMarketDetailPopup",
            "VillageMarket/VillageMarketGoodsResetPopup",
            "VillageMarket/VillageMarketPopup",
            "VillageMarket/BuyersGuidePopup",
            "VillageMarket/MarketProduct",

            "VillageStation/VillageStation",
            "VillageStation/VillageStationAdditionPopup",
            "VillageStation/VillageStationrecruitPopup",
            "VillageStation/VillageStationSelectPopup",
            "VillageStation/RegionChangePopup",

            "TrainStation/TrainStationGacha",

            "Gear/GearDetailInfoPopup",

            "Enchant/Enchant",
            "Enchant/EnchantPopup",

            "MainTabs/MarketTab",

            "Tutorial/GuideControl",
			"Tutorial/TutorialRewardPopup",
			"Effects/FX_UnitDetailSkillLevelup",

            "Friend/Friend",
            "Friend/FriendListRow",
            "Friend/FriendUserInfoPopup",

			"StoreReview/StoreReviewPopup",

            "VillageOffice/VillageOffice",
            "VillageOffice/VillageOfficeRankingPopup",
            "VillageOffice/RegionRankingListRow",
            "VillageOffice/RankingRewardPopupRow",
            "VillageOffice/SearchListRow",
            "VillageOffice/SearchDispatchPopup",
            "VillageOffice/SearchBatchDispatchPopup",
            "VillageOffice/SearchBatchDispatchRow",

            "Help/HelperPopup"
        };
	}
}
