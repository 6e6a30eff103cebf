/// <summary>
/// Gives each of 522 component types a fixed integer index from 0 to 521, and keeps two parallel
/// tables, componentNames and componentTypes, so that one index yields both a name string and a
/// System.Type. The constants are consecutive, and TotalComponents equals their count. Both arrays
/// hold that many entries, so any constant can be used directly as a subscript into either array.
/// Entries follow the alphabetical order of the full type name, ignoring case. That order puts the
/// dotted World.* types at 1 to 331 ahead of the unqualified World...ListenerComponent types at 332
/// to 521. Adding, removing or moving a type means changing the constant, the string and the typeof
/// entry at the same position together.
/// </summary>
public static class WorldComponentsLookup {

    public const int Id = 0;
    /// <summary>
    /// Each data-side name is the type's dotted path with the dots and any Component suffix
    /// dropped. componentTypes[1] is World.AccountPowerComponent, so the name is WorldAccountPower.
    /// Reading the rule backwards leads from a constant here to its type.
    /// </summary>
    public const int WorldAccountPower = 1;
    /// <summary>
    /// The three Achieve entries take 2 to 4 in short-name order: AsmtState, GroupID, LastRewardNo.
    /// Listener constants 332 and 333 reuse the first and last of these names with Listener
    /// appended. GroupID has no matching listener constant.
    /// </summary>
    public const int WorldAchieveAsmtState = 2;
    public const int WorldAchieveGroupID = 3;
    public const int WorldAchieveLastRewardNo = 4;
    /// <summary>
    /// World.ActivityComponent (5) precedes World.ActivityCountComponent (6) because the comparison
    /// runs over the full type name, suffix included. "activitycom" sorts before "activitycou"
    /// since m precedes u. ActivityKey (7) and ActivityReceive (8) follow by k and r.
    /// </summary>
    public const int WorldActivity = 5;
    public const int WorldActivityCount = 6;
    public const int WorldActivityKey = 7;
    public const int WorldActivityReceive = 8;
    /// <summary>
    /// The Arena entries are at 9 and 10. Only LastMatchTime has a listener constant,
    /// WorldArenaLastMatchTimeListener at 343, which is 333 positions further on.
    /// </summary>
    public const int WorldArenaArenaRank = 9;
    public const int WorldArenaLastMatchTime = 10;
    public const int WorldArmoryColdGearCount = 11;
    public const int WorldArmoryColdGearID = 12;
    /// <summary>
    /// ColdGearIDObj (13) follows ColdGearID (12) because "ColdGearIDComponent" and
    /// "ColdGearIDObjComponent" first differ at C versus O. Depot repeats the same Count, ID, IDObj
    /// order at 39 to 41.
    /// </summary>
    public const int WorldArmoryColdGearIDObj = 13;
    /// <summary>
    /// Badge fills 14 to 18. AlertOn, ContDefer, ContDirty and ContNum each have a listener spelled
    /// with Any after Badge (346 to 349). TargetID has none.
    /// </summary>
    public const int WorldBadgeAlertOn = 14;
    public const int WorldBadgeContDefer = 15;
    public const int WorldBadgeContDirty = 16;
    public const int WorldBadgeContNum = 17;
    public const int WorldBadgeTargetID = 18;
    /// <summary>
    /// BattleStatusChangedEvent (19) follows the Badge block because "bad" sorts before "bat". Its
    /// listener constant at 336 places Any straight after World, as
    /// WorldAnyBattleStatusChangedEventListener.
    /// </summary>
    public const int WorldBattleStatusChangedEvent = 19;
    public const int WorldBattleUnitActiveSkillUsed = 20;
    /// <summary>
    /// Chat.GuidComponent gets its own index, 21, although Gear (79), Relic (213) and Unit (294)
    /// each also have a GuidComponent. Folding the namespace into the constant name keeps the four
    /// apart, so a lookup has to use the full constant.
    /// </summary>
    public const int WorldChatGuid = 21;
    public const int WorldChatMessage = 22;
    public const int WorldColBookUnitOpenReward = 23;
    /// <summary>
    /// Conf (24 to 25), ConnTime (26 to 28), Consumable (29 to 30) and ContOpen (31 to 37) are
    /// ordered by their fourth letter: f, n, s, t.
    /// </summary>
    public const int WorldConfLocked = 24;
    public const int WorldConfNewAdded = 25;
    /// <summary>
    /// Within ConnTime, NetPend (26) precedes Now (27) because "netp" and "now" differ at e versus
    /// o. ToAdd (28) comes last with t.
    /// </summary>
    public const int WorldConnTimeNetPend = 26;
    public const int WorldConnTimeNow = 27;
    public const int WorldConnTimeToAdd = 28;
    /// <summary>
    /// World.Consumable.UpdateTarget has no Component suffix, yet its string at index 29 is
    /// "WorldConsumableUpdateTarget", spelled the same as this constant. componentNames therefore
    /// cannot be rebuilt from Type.Name, and a new entry needs its string written to match its
    /// constant.
    /// </summary>
    public const int WorldConsumableUpdateTarget = 29;
    public const int WorldConsumableValueUpdated = 30;
    /// <summary>
    /// Seven ContOpen entries fill 31 to 37. Their listener constants at 355 to 360 mix two forms.
    /// AsmtMisCnt, PlayCount, QuestPoint and QuestTab take Any, while AsmtCount and AsmtState do
    /// not. OpenID has no listener constant.
    /// </summary>
    public const int WorldContOpenAsmtCount = 31;
    public const int WorldContOpenAsmtMisCnt = 32;
    public const int WorldContOpenAsmtState = 33;
    public const int WorldContOpenOpenID = 34;
    public const int WorldContOpenPlayCount = 35;
    public const int WorldContOpenQuestPoint = 36;
    public const int WorldContOpenQuestTab = 37;
    /// <summary>
    /// CreateDate (38) sits between ContOpen and Depot because "cr" follows "co" and precedes "de".
    /// </summary>
    public const int WorldCreateDate = 38;
    /// <summary>
    /// Depot's three entries at 39 to 41 have the same shape as Armory's at 11 to 13: Count, then
    /// ID, then IDObj.
    /// </summary>
    public const int WorldDepotColdRelicCount = 39;
    public const int WorldDepotColdRelicID = 40;
    public const int WorldDepotColdRelicIDObj = 41;
    /// <summary>
    /// Destroyed (42) and WorldDestroyedListener (364) are 322 apart, while AchieveAsmtState (2)
    /// and its listener (332) are 330 apart. No fixed offset links a data index to its listener
    /// index, so each pair has to be matched by name.
    /// </summary>
    public const int WorldDestroyed = 42;
    /// <summary>
    /// Embassy types nest two namespaces deep, for example World.Embassy.Region.GrowthComponent,
    /// and the name keeps both levels: WorldEmbassyRegionGrowth. Region (43 to 45) precedes Skill
    /// (46 to 47) by namespace name.
    /// </summary>
    public const int WorldEmbassyRegionGrowth = 43;
    public const int WorldEmbassyRegionLvSync = 44;
    public const int WorldEmbassyRegionRegionID = 45;
    public const int WorldEmbassySkillKey = 46;
    public const int WorldEmbassySkillLevel = 47;
    /// <summary>
    /// EntryBattle.Status is at 48. Its listener at 368 is WorldEntryBattleAnyStatusListener, with
    /// Any placed between the namespace path and the short name rather than straight after World.
    /// </summary>
    public const int WorldEntryBattleStatus = 48;
    /// <summary>
    /// Event.CloseLoadingWindow (49) and Event.OpenLoadingWindow (51) lack the Component suffix,
    /// while Event.FadeComponent (50) has it. Ordering by the short name (C, F, O) still holds
    /// across the mix.
    /// </summary>
    public const int WorldEventCloseLoadingWindow = 49;
    public const int WorldEventFade = 50;
    public const int WorldEventOpenLoadingWindow = 51;
    /// <summary>
    /// The EventMgr entries start at 52, after the three Event entries. The sort compares
    /// "World.Event." with "World.EventMgr", and the dot sorts ahead of M.
    /// </summary>
    public const int WorldEventMgrConnTimeEvent = 52;
    /// <summary>
    /// ConnTimeEventEventID (53) follows ConnTimeEvent (52) because "ConnTimeEventComponent" and
    /// "ConnTimeEventEventIDComponent" first differ at C versus E. DailyEvent, EventBoard, IAREvent
    /// and LoginEvent repeat the pattern.
    /// </summary>
    public const int WorldEventMgrConnTimeEventEventID = 53;
    public const int WorldEventMgrConnTimeEventToday = 54;
    public const int WorldEventMgrDailyEvent = 55;
    public const int WorldEventMgrDailyEventEventID = 56;
    public const int WorldEventMgrDailyEventToday = 57;
    /// <summary>
    /// Of the 17 EventMgr entries from 52 to 68, ConnTimeEventEventID (53) and LoginEventEventID
    /// (67) have no listener constant. The other 15 appear in the 372 to 386 range.
    /// </summary>
    public const int WorldEventMgrEventAchieveAsmtFinished = 58;
    public const int WorldEventMgrEventAchieveAsmtID = 59;
    public const int WorldEventMgrEventBoard = 60;
    public const int WorldEventMgrEventBoardEventID = 61;
    public const int WorldEventMgrEventBoardToday = 62;
    public const int WorldEventMgrIAREvent = 63;
    public const int WorldEventMgrIAREventEventID = 64;
    public const int WorldEventMgrIAREventToday = 65;
    public const int WorldEventMgrLoginEvent = 66;
    public const int WorldEventMgrLoginEventEventID = 67;
    public const int WorldEventMgrLoginEventToday = 68;
    /// <summary>
    /// FinishedTutorialIDSet (69) is a direct World type, and it sorts before the Friend namespace
    /// because "fin" precedes "fri".
    /// </summary>
    public const int WorldFinishedTutorialIDSet = 69;
    /// <summary>
    /// Friend.FriendComponent (70) comes before Friend.FrPointComponent (71), which shows that the
    /// sort ignores case. An ordinal comparison would put uppercase P (80) ahead of lowercase i
    /// (105). Compared without case, i precedes p.
    /// </summary>
    public const int WorldFriendFriend = 70;
    public const int WorldFriendFrPoint = 71;
    public const int WorldFriendFrReco = 72;
    public const int WorldFriendUIDKey = 73;
    /// <summary>
    /// Gacha's Pickup (74) and RegionOpen (75) each have an Any listener constant, at 388 and 389.
    /// </summary>
    public const int WorldGachaPickup = 74;
    public const int WorldGachaRegionOpen = 75;
    /// <summary>
    /// GDGear (76) follows Gacha (74 to 75) because, ignoring case, "gac" precedes "gdg". An
    /// ordinal sort would reverse the two, since D (68) comes before a (97).
    /// </summary>
    public const int WorldGDGear = 76;
    public const int WorldGDRelic = 77;
    public const int WorldGDUnit = 78;
    /// <summary>
    /// Gear fills 79 to 83. MCItemID and Upgrade each have two listener constants, an Any form
    /// (392, 393) and a plain form (394, 396). Guid has only the Any form (391), and Point only the
    /// plain form (395).
    /// </summary>
    public const int WorldGearGuid = 79;
    public const int WorldGearMCItemID = 80;
    public const int WorldGearPoint = 81;
    /// <summary>
    /// UnitGuid (82) precedes Upgrade (83) because "un" sorts before "up". The order is by letters,
    /// not by any grouping of the type names' meaning.
    /// </summary>
    public const int WorldGearUnitGuid = 82;
    public const int WorldGearUpgrade = 83;
    /// <summary>
    /// HelpMats, HelpStonger and HelpTeam (84 to 86) are direct World types that come before the
    /// Hero namespace because "help" precedes "hero". Their names are used as spelled.
    /// </summary>
    public const int WorldHelpMats = 84;
    public const int WorldHelpStonger = 85;
    public const int WorldHelpTeam = 86;
    /// <summary>
    /// The Hero block runs from 87 to 113, 27 entries. Sub-namespaces (Buff, Growth, OTR, Record,
    /// Shop, Village) interleave with direct Hero types purely by letter: Buff.SpeedMode (87),
    /// GameBeginTime (88), then Growth (89 to 92).
    /// </summary>
    public const int WorldHeroBuffSpeedMode = 87;
    public const int WorldHeroGameBeginTime = 88;
    /// <summary>
    /// Growth.ExpComponent (89) precedes Growth.ExpStackedComponent (90) because "expc" sorts
    /// before "exps". All four Growth entries have an Any listener constant, at 401 to 404.
    /// </summary>
    public const int WorldHeroGrowthExp = 89;
    public const int WorldHeroGrowthExpStacked = 90;
    public const int WorldHeroGrowthLevel = 91;
    public const int WorldHeroGrowthUILevel = 92;
    /// <summary>
    /// HighKey (93) and HighValue (94) sit between Growth and OTR by namespace letter. Neither has
    /// a listener constant.
    /// </summary>
    public const int WorldHeroHighKey = 93;
    public const int WorldHeroHighValue = 94;
    /// <summary>
    /// OTR.TakenComponent, in namespace World.Hero.OTR, becomes WorldHeroOTRTaken. It lands at 95,
    /// between HighValue and Record, because "otr" falls between "hig" and "rec".
    /// </summary>
    public const int WorldHeroOTRTaken = 95;
    /// <summary>
    /// Record's ConnDayCount (96) precedes ConnTime (97) because "connd" sorts before "connt". Both
    /// have Any listener constants, at 405 and 406.
    /// </summary>
    public const int WorldHeroRecordConnDayCount = 96;
    public const int WorldHeroRecordConnTime = 97;
    /// <summary>
    /// Hero.Shop fills 98 to 106 with nine entries. Each has an Any listener constant at 407 to
    /// 415, in the same order.
    /// </summary>
    public const int WorldHeroShopAbyssWorldTaken = 98;
    public const int WorldHeroShopAbyssWorldUnlock = 99;
    /// <summary>
    /// InAppCent (100), InAppCount (101) and InAppMailCount (102) are ordered by "ce", "co", "m".
    /// The two prefixes Cent and Count differ only from their second letter.
    /// </summary>
    public const int WorldHeroShopInAppCent = 100;
    public const int WorldHeroShopInAppCount = 101;
    public const int WorldHeroShopInAppMailCount = 102;
    public const int WorldHeroShopSpeWorldTaken = 103;
    public const int WorldHeroShopSpeWorldUnlock = 104;
    public const int WorldHeroShopVipLevel = 105;
    public const int WorldHeroShopVipPoint = 106;
    /// <summary>
    /// SlotExpandCount (107) precedes SlotExpandSlotLimitID (108) because "slotexpandc" sorts
    /// before "slotexpands". Only the Count entry has a listener constant (397).
    /// </summary>
    public const int WorldHeroSlotExpandCount = 107;
    public const int WorldHeroSlotExpandSlotLimitID = 108;
    /// <summary>
    /// The State entries at 109 to 112 come in Key/Value pairs for Bool and Int. Only the two Value
    /// entries have listener constants, at 398 and 399.
    /// </summary>
    public const int WorldHeroStateBoolKey = 109;
    public const int WorldHeroStateBoolValue = 110;
    public const int WorldHeroStateIntKey = 111;
    public const int WorldHeroStateIntValue = 112;
    /// <summary>
    /// Village.Opens (113) sits before HeroStats (114) because "World.Hero.Village" is compared
    /// with "World.HeroStats", and the dot sorts before S. Sorting the constant names instead would
    /// put WorldHeroStats... ahead of WorldHeroVillageOpens, so the order here follows the types,
    /// not the names.
    /// </summary>
    public const int WorldHeroVillageOpens = 113;
    /// <summary>
    /// HeroStats fills 114 to 145: 32 entries in 16 pairs, where each X has a matching XValues. No
    /// HeroStats entry has a listener constant.
    /// </summary>
    public const int WorldHeroStatsFacFam = 114;
    public const int WorldHeroStatsFacFamValues = 115;
    /// <summary>
    /// Faction (116) follows FacFamValues (115) because "facf" sorts before "fact". FactionValues
    /// (117) then precedes FamGr (118) because "fac" sorts before "fam".
    /// </summary>
    public const int WorldHeroStatsFaction = 116;
    public const int WorldHeroStatsFactionValues = 117;
    /// <summary>
    /// FamGr (118), FamGrFac (119), FamGrFacValues (120) and FamGrValues (121) are ordered by the
    /// letter after FamGr: Component's c, then f, then v. This places the longer FamGrFac pair
    /// inside the FamGr pair.
    /// </summary>
    public const int WorldHeroStatsFamGr = 118;
    public const int WorldHeroStatsFamGrFac = 119;
    public const int WorldHeroStatsFamGrFacValues = 120;
    public const int WorldHeroStatsFamGrValues = 121;
    /// <summary>
    /// Family (122) follows the FamGr group because "famg" sorts before "fami". FamSet (124)
    /// follows Family because "fami" sorts before "fams".
    /// </summary>
    public const int WorldHeroStatsFamily = 122;
    public const int WorldHeroStatsFamilyValues = 123;
    public const int WorldHeroStatsFamSet = 124;
    public const int WorldHeroStatsFamSetValues = 125;
    /// <summary>
    /// Grade (126), GradeSet (127), GradeSetValues (128) and GradeValues (129) are ordered by
    /// "gradec", "grades", "gradev". As with FamGr, a nested pair sits between the plain pair.
    /// </summary>
    public const int WorldHeroStatsGrade = 126;
    public const int WorldHeroStatsGradeSet = 127;
    public const int WorldHeroStatsGradeSetValues = 128;
    public const int WorldHeroStatsGradeValues = 129;
    public const int WorldHeroStatsItemCat = 130;
    public const int WorldHeroStatsItemCatValues = 131;
    /// <summary>
    /// Region (132) through RegionValues (137) hold six entries: Region, RegionFam,
    /// RegionFamValues, RegionGr, RegionGrValues, RegionValues. They are ordered by c, f, g, v
    /// after "region".
    /// </summary>
    public const int WorldHeroStatsRegion = 132;
    public const int WorldHeroStatsRegionFam = 133;
    public const int WorldHeroStatsRegionFamValues = 134;
    public const int WorldHeroStatsRegionGr = 135;
    public const int WorldHeroStatsRegionGrValues = 136;
    public const int WorldHeroStatsRegionValues = 137;
    public const int WorldHeroStatsRelic = 138;
    public const int WorldHeroStatsRelicValues = 139;
    public const int WorldHeroStatsSpecialty = 140;
    public const int WorldHeroStatsSpecialtyValues = 141;
    /// <summary>
    /// Unit (142), UnitLv (143), UnitLvValues (144) and UnitValues (145) close the HeroStats block.
    /// Relic (138 to 139) and Specialty (140 to 141) precede them by letter.
    /// </summary>
    public const int WorldHeroStatsUnit = 142;
    public const int WorldHeroStatsUnitLv = 143;
    public const int WorldHeroStatsUnitLvValues = 144;
    public const int WorldHeroStatsUnitValues = 145;
    /// <summary>
    /// IdleStack fills 146 to 158 with 13 entries. Eleven have an Any listener constant at 416 to
    /// 426. QuickValu (155) and Valu (158) have none.
    /// </summary>
    public const int WorldIdleStackBuyCount = 146;
    public const int WorldIdleStackDiamondNum = 147;
    public const int WorldIdleStackFreeCount = 148;
    public const int WorldIdleStackHeroExp = 149;
    public const int WorldIdleStackIdleRewardTime = 150;
    /// <summary>
    /// LastMarqueeTime (151) precedes LastStackTime (152) because "lastm" sorts before "lasts".
    /// MarqueeQueue (153) follows them because "las" sorts before "mar".
    /// </summary>
    public const int WorldIdleStackLastMarqueeTime = 151;
    public const int WorldIdleStackLastStackTime = 152;
    public const int WorldIdleStackMarqueeQueue = 153;
    public const int WorldIdleStackQuickHeroExp = 154;
    public const int WorldIdleStackQuickValu = 155;
    public const int WorldIdleStackStackCount = 156;
    public const int WorldIdleStackStackSeconds = 157;
    public const int WorldIdleStackValu = 158;
    /// <summary>
    /// Incident's Add, ID and Record (159 to 161) map one to one onto Any listener constants at 427
    /// to 429, in the same order.
    /// </summary>
    public const int WorldIncidentAdd = 159;
    public const int WorldIncidentID = 160;
    public const int WorldIncidentRecord = 161;
    /// <summary>
    /// AbyssBuffComponent (162) precedes AbyssComponent (163) because "abyssb" sorts before
    /// "abyssc". Alphabetical constant names would put WorldInfiDgnAbyss first, since it is a
    /// prefix of WorldInfiDgnAbyssBuff. The listeners at 430 and 431 keep Buff first because "b"
    /// sorts before "l".
    /// </summary>
    public const int WorldInfiDgnAbyssBuff = 162;
    public const int WorldInfiDgnAbyss = 163;
    /// <summary>
    /// Inven's ItemCount, ItemForInven and ItemID (164 to 166) are ordered by c, f, i after "item".
    /// Their Any listener constants are at 432 to 434.
    /// </summary>
    public const int WorldInvenItemCount = 164;
    public const int WorldInvenItemForInven = 165;
    public const int WorldInvenItemID = 166;
    /// <summary>
    /// LastAddDate (167) is a direct World type that precedes Learn because "las" sorts before
    /// "lea".
    /// </summary>
    public const int WorldLastAddDate = 167;
    /// <summary>
    /// Learn.Guide nests two levels deep (168 to 170) and keeps both in the name, as
    /// WorldLearnGuideFinished. None of its entries has a listener constant.
    /// </summary>
    public const int WorldLearnGuideFinished = 168;
    public const int WorldLearnGuideID = 169;
    public const int WorldLearnGuideStepIDs = 170;
    /// <summary>
    /// World.Listener.UI (171) and World.Listener.VaultCurrency (172) are data-side types in a
    /// namespace named Listener, separate from the ListenerComponent types at 332 and above.
    /// Neither has the Component suffix. VaultCurrency's listener constant is
    /// WorldListenerAnyVaultCurrencyListener (435).
    /// </summary>
    public const int WorldListenerUI = 171;
    public const int WorldListenerVaultCurrency = 172;
    /// <summary>
    /// MainDungeon.Zone (173) has the Any listener constant WorldMainDungeonAnyZoneListener at 436.
    /// </summary>
    public const int WorldMainDungeonZone = 173;
    /// <summary>
    /// Market fills 174 to 177. SetID (176) precedes SetOpenID (177) because "setid" sorts before
    /// "setop". Only PrdInst has a listener constant (437).
    /// </summary>
    public const int WorldMarketPrdGuid = 174;
    public const int WorldMarketPrdInst = 175;
    public const int WorldMarketSetID = 176;
    public const int WorldMarketSetOpenID = 177;
    /// <summary>
    /// Message.GUID (178) is written in capitals, while Chat, Gear, Relic and Unit use Guid. The
    /// case-blind sort treats both spellings alike, but the strings in componentNames keep each one
    /// as written.
    /// </summary>
    public const int WorldMessageGUID = 178;
    public const int WorldMessageValue = 179;
    public const int WorldMsgMgrMsgID = 180;
    public const int WorldMsgMgrMsgState = 181;
    /// <summary>
    /// Nightmare.NightmareComponent yields WorldNightmareNightmare, because the namespace and the
    /// short name are the same word. Its listener constant at 338 repeats Any as well:
    /// WorldAnyNightmareAnyNightmareListener.
    /// </summary>
    public const int WorldNightmareNightmare = 182;
    /// <summary>
    /// Office.Search nests two levels deep (183 to 184). Only Slot has a listener constant,
    /// WorldOfficeSearchSlotListener at 438.
    /// </summary>
    public const int WorldOfficeSearchMainID = 183;
    public const int WorldOfficeSearchSlot = 184;
    /// <summary>
    /// Party fills 185 to 190. InitState has an Any listener constant (439), and UnitEids has a
    /// plain one (440).
    /// </summary>
    public const int WorldPartyDefaultModified = 185;
    public const int WorldPartyEnemy = 186;
    public const int WorldPartyID = 187;
    /// <summary>
    /// Party.IDComponent (187) precedes Party.InitStateComponent (188) because "idc" sorts before
    /// "ini". The shorter ID is not first merely because it is shorter.
    /// </summary>
    public const int WorldPartyInitState = 188;
    public const int WorldPartyRelicRegionSetAvailHash = 189;
    public const int WorldPartyUnitEids = 190;
    /// <summary>
    /// PassiveEffect fills 191 to 197 with seven entries. Only Inst (194) has a listener constant,
    /// WorldPassiveEffectAnyInstListener at 441.
    /// </summary>
    public const int WorldPassiveEffectData = 191;
    public const int WorldPassiveEffectEmbassyEffectKey = 192;
    public const int WorldPassiveEffectGearBasicStat = 193;
    public const int WorldPassiveEffectInst = 194;
    public const int WorldPassiveEffectOpenedLv = 195;
    public const int WorldPassiveEffectPartyInfo = 196;
    public const int WorldPassiveEffectStatIndex = 197;
    /// <summary>
    /// Proxy fills 198 to 203. ServerResp (199) and UnitRemovedFromParty (200) lack the Component
    /// suffix, yet their names follow the same dotted-path rule.
    /// </summary>
    public const int WorldProxyEarnValu = 198;
    public const int WorldProxyServerResp = 199;
    public const int WorldProxyUnitRemovedFromParty = 200;
    /// <summary>
    /// UnitRemovedFromParty (200) precedes UpdateAccountPower (201) because "un" sorts before "up".
    /// UpdateUIStat (202) precedes UpdateUserNightmareBuff (203) because "ui" sorts before "us".
    /// </summary>
    public const int WorldProxyUpdateAccountPower = 201;
    public const int WorldProxyUpdateUIStat = 202;
    public const int WorldProxyUpdateUserNightmareBuff = 203;
    /// <summary>
    /// Quest.Insts (204) has the Any listener constant WorldQuestAnyInstsListener at 444.
    /// </summary>
    public const int WorldQuestInsts = 204;
    /// <summary>
    /// Rac's Counts (205), CurrentPlayingID (206) and ID (207) are ordered by "co", "cu", "id".
    /// Counts and ID have Any listener constants at 445 and 446.
    /// </summary>
    public const int WorldRacCounts = 205;
    public const int WorldRacCurrentPlayingID = 206;
    public const int WorldRacID = 207;
    /// <summary>
    /// Rank's OrderTableID (208) and TopOrder (209) share a namespace. TopOrder has two listener
    /// constants, an Any form (447) and a plain form (448).
    /// </summary>
    public const int WorldRankOrderTableID = 208;
    public const int WorldRankTopOrder = 209;
    /// <summary>
    /// RankReward.OrderTaken is at 210, after Rank.TopOrder, because "World.Rank." sorts before
    /// "World.RankReward" (a dot before R). Ordered by constant name, WorldRankRewardOrderTaken
    /// would come before WorldRankTopOrder. Here too the type name decides the order.
    /// </summary>
    public const int WorldRankRewardOrderTaken = 210;
    /// <summary>
    /// Relic fills 211 to 218 with eight entries. Guid, OfferBought and UserSetEffect have Any
    /// listener constants (449 to 451), and MCItemID has a plain one (452).
    /// </summary>
    public const int WorldRelicEffectIDs = 211;
    public const int WorldRelicEnemyDisplayedGuids = 212;
    public const int WorldRelicGuid = 213;
    public const int WorldRelicMCItemID = 214;
    public const int WorldRelicOfferBought = 215;
    public const int WorldRelicOfferIndex = 216;
    public const int WorldRelicOfferRefreshTime = 217;
    public const int WorldRelicUserSetEffect = 218;
    /// <summary>
    /// RelicHelperService (219) is a direct World type placed after all Relic.* entries because
    /// "relic." sorts before "relich".
    /// </summary>
    public const int WorldRelicHelperService = 219;
    /// <summary>
    /// Shop fills 220 to 231. CRM (220) precedes CRMID (221) because "crmc" sorts before "crmi".
    /// The same c-before-i rule orders Display/DisplayID, ShopPrd/ShopPrdID and Subscr/SubscrID.
    /// </summary>
    public const int WorldShopCRM = 220;
    public const int WorldShopCRMID = 221;
    public const int WorldShopCustomValu = 222;
    /// <summary>
    /// Display, Pass, PassReq, ShopPrd, Subscr and CRM have Any listener constants at 453 to 458.
    /// CustomValu, PassIndex and the ID entries have none.
    /// </summary>
    public const int WorldShopDisplay = 223;
    public const int WorldShopDisplayID = 224;
    public const int WorldShopPass = 225;
    public const int WorldShopPassIndex = 226;
    public const int WorldShopPassReq = 227;
    public const int WorldShopShopPrd = 228;
    public const int WorldShopShopPrdID = 229;
    public const int WorldShopSubscr = 230;
    public const int WorldShopSubscrID = 231;
    /// <summary>
    /// Social fills 232 to 236. PlayerInfo (234) has two listener constants, an Any form (459) and
    /// a plain form (460).
    /// </summary>
    public const int WorldSocialArenaLoopRecord = 232;
    public const int WorldSocialPartySubID = 233;
    public const int WorldSocialPlayerInfo = 234;
    public const int WorldSocialPlayerInfoUpdateTime = 235;
    /// <summary>
    /// PlGaUID (236) follows PlayerInfoUpdateTime (235) because "pla" sorts before "plg".
    /// </summary>
    public const int WorldSocialPlGaUID = 236;
    /// <summary>
    /// StoryBook's ID (237), StartVal (238) and State (239) are ordered by "id", "star", "stat".
    /// Only State has a listener constant (461).
    /// </summary>
    public const int WorldStoryBookID = 237;
    public const int WorldStoryBookStartVal = 238;
    public const int WorldStoryBookState = 239;
    /// <summary>
    /// Test.PowerLimitOff (240) falls between StoryBook and UIStat because "te" sorts between "st"
    /// and "ui".
    /// </summary>
    public const int WorldTestPowerLimitOff = 240;
    /// <summary>
    /// UIStat fills 241 to 280 with 40 entries. ADAmp (241) precedes AD (242) because "adam" sorts
    /// before "adco", which puts the bare AD second in its group. 38 of the 40 have listener
    /// constants at 462 to 499.
    /// </summary>
    public const int WorldUIStatADAmp = 241;
    public const int WorldUIStatAD = 242;
    public const int WorldUIStatADDef = 243;
    public const int WorldUIStatADDmgReduce = 244;
    public const int WorldUIStatADDod = 245;
    public const int WorldUIStatADHit = 246;
    public const int WorldUIStatADIgnoreDef = 247;
    public const int WorldUIStatADPene = 248;
    public const int WorldUIStatADRes = 249;
    /// <summary>
    /// The AP group (250 to 258) repeats the AD group's nine short names in the same order, so AP
    /// is second after APAmp.
    /// </summary>
    public const int WorldUIStatAPAmp = 250;
    public const int WorldUIStatAP = 251;
    public const int WorldUIStatAPDef = 252;
    public const int WorldUIStatAPDmgReduce = 253;
    public const int WorldUIStatAPDod = 254;
    public const int WorldUIStatAPHit = 255;
    public const int WorldUIStatAPIgnoreDef = 256;
    public const int WorldUIStatAPPene = 257;
    public const int WorldUIStatAPRes = 258;
    /// <summary>
    /// AtkDelay (259) and AtkRange (260) follow the AP group because "ap" sorts before "at".
    /// Cooltime (261) comes next with c.
    /// </summary>
    public const int WorldUIStatAtkDelay = 259;
    public const int WorldUIStatAtkRange = 260;
    public const int WorldUIStatCooltime = 261;
    /// <summary>
    /// CriDmg_P (262) precedes CriDmg (263) because the underscore (95) sorts before c (99) from
    /// Component. Renaming either type can move one past the other.
    /// </summary>
    public const int WorldUIStatCriDmg_P = 262;
    public const int WorldUIStatCriDmg = 263;
    /// <summary>
    /// CridRes (264) falls between CriDmg and CriRate because "cridm" sorts before "cridr", which
    /// sorts before "crir". The lowercase d does not set it apart under the case-blind sort.
    /// </summary>
    public const int WorldUIStatCridRes = 264;
    public const int WorldUIStatCriRate = 265;
    /// <summary>
    /// HealInc (266), HP (267) and HPRestore (268) are ordered by "hea", "hpc", "hpr".
    /// </summary>
    public const int WorldUIStatHealInc = 266;
    public const int WorldUIStatHP = 267;
    public const int WorldUIStatHPRestore = 268;
    /// <summary>
    /// Info (269) and UpdatePartyInfo (280) are the two UIStat entries without a matching
    /// ...Listener constant. That accounts for 38 UIStat listeners against 40 UIStat entries.
    /// </summary>
    public const int WorldUIStatInfo = 269;
    public const int WorldUIStatMoveSpeed = 270;
    /// <summary>
    /// The nine Total entries (271 to 279) keep the same short-name order as the AD and AP groups,
    /// without the bare form: Amp, Atk, Def, DmgReduce, Dod, Hit, IgnoreDef, Pene, Res.
    /// </summary>
    public const int WorldUIStatTotalAmp = 271;
    public const int WorldUIStatTotalAtk = 272;
    public const int WorldUIStatTotalDef = 273;
    public const int WorldUIStatTotalDmgReduce = 274;
    public const int WorldUIStatTotalDod = 275;
    public const int WorldUIStatTotalHit = 276;
    public const int WorldUIStatTotalIgnoreDef = 277;
    public const int WorldUIStatTotalPene = 278;
    public const int WorldUIStatTotalRes = 279;
    public const int WorldUIStatUpdatePartyInfo = 280;
    /// <summary>
    /// Unit.* fills 281 to 304 with 24 entries. It ends before World.UnitComponent at 305.
    /// </summary>
    public const int WorldUnitActiveSkillCurrentID = 281;
    public const int WorldUnitAscendAvail = 282;
    public const int WorldUnitBodyLevel = 283;
    /// <summary>
    /// Unit.DefaultPowerBaseUnits (284) has no Component suffix. It still precedes
    /// DefaultPowerComponent (285) because "b" sorts before "c". DefaultPowerUpdateDirty (286)
    /// follows with u.
    /// </summary>
    public const int WorldUnitDefaultPowerBaseUnits = 284;
    public const int WorldUnitDefaultPower = 285;
    public const int WorldUnitDefaultPowerUpdateDirty = 286;
    public const int WorldUnitFollowLevel = 287;
    /// <summary>
    /// GearPartGABetterAvail (288) precedes GearPartGA (289) because "gab" sorts before "gac". GB
    /// and GC repeat the pattern at 290 to 293, and their listener constants at 504 to 509 keep the
    /// BetterAvail-first order.
    /// </summary>
    public const int WorldUnitGearPartGABetterAvail = 288;
    public const int WorldUnitGearPartGA = 289;
    public const int WorldUnitGearPartGBBetterAvail = 290;
    public const int WorldUnitGearPartGB = 291;
    public const int WorldUnitGearPartGCBetterAvail = 292;
    public const int WorldUnitGearPartGC = 293;
    /// <summary>
    /// Unit.Guid (294) follows GearPartGC because "ge" sorts before "gu". Its listener constant is
    /// the Any form only, WorldUnitAnyGuidListener at 501.
    /// </summary>
    public const int WorldUnitGuid = 294;
    public const int WorldUnitOldLevel = 295;
    public const int WorldUnitRarityOverride = 296;
    public const int WorldUnitStageGearOverride = 297;
    public const int WorldUnitStageStatRate = 298;
    /// <summary>
    /// The three TestBattle...Forbidden entries (299 to 301) are ordered ActiveSkill, Move,
    /// NormalAtk. None has a listener constant.
    /// </summary>
    public const int WorldUnitTestBattleActiveSkillForbidden = 299;
    public const int WorldUnitTestBattleMoveForbidden = 300;
    public const int WorldUnitTestBattleNormalAtkForbidden = 301;
    public const int WorldUnitUIStatRef = 302;
    /// <summary>
    /// UpperPassiveSkillLevel (303) precedes UpperPassiveSkillLevelUpAvail (304) because "levelc"
    /// sorts before "levelu". Their listener constants at 510 and 511 keep that order.
    /// </summary>
    public const int WorldUnitUpperPassiveSkillLevel = 303;
    public const int WorldUnitUpperPassiveSkillLevelUpAvail = 304;
    /// <summary>
    /// World.UnitComponent takes 305, after every World.Unit.* entry, because "World.Unit." and
    /// "World.UnitC" first differ at the dot, which sorts earlier.
    /// </summary>
    public const int WorldUnit = 305;
    public const int WorldUnitHelperService = 306;
    /// <summary>
    /// UnitMap (307) precedes UnitMapId (308) because "unitmapc" sorts before "unitmapi". UnitMapId
    /// and UnitWillBeDestroyed (309) have listener constants with Any right after World (339, 340).
    /// </summary>
    public const int WorldUnitMap = 307;
    public const int WorldUnitMapId = 308;
    public const int WorldUnitWillBeDestroyed = 309;
    /// <summary>
    /// User fills 310 to 324 with 15 entries. Nine of them have Any listener constants at 512 to
    /// 520.
    /// </summary>
    public const int WorldUserAccountInfo = 310;
    public const int WorldUserArenaBattleCount = 311;
    public const int WorldUserChatChannerNo = 312;
    public const int WorldUserConfigBoolValue = 313;
    public const int WorldUserConfigForDay = 314;
    public const int WorldUserConfigIntValue = 315;
    public const int WorldUserConfigKey = 316;
    public const int WorldUserConfigStringValue = 317;
    /// <summary>
    /// User.CreatePlayerTime (318) lacks the Component suffix. Its string is still
    /// "WorldUserCreatePlayerTime", built from the dotted path.
    /// </summary>
    public const int WorldUserCreatePlayerTime = 318;
    public const int WorldUserGameUserID = 319;
    public const int WorldUserGreeting = 320;
    public const int WorldUserNickChangeCount = 321;
    public const int WorldUserNickName = 322;
    public const int WorldUserPortrait = 323;
    public const int WorldUserSelf = 324;
    /// <summary>
    /// UserOwned (325) is a direct World type placed after User.Self (324) because "user." sorts
    /// before "usero".
    /// </summary>
    public const int WorldUserOwned = 325;
    /// <summary>
    /// Vault's CrnType (326), UnitForERPs (327) and Value (328) are direct World types. The last
    /// two have listener constants with Any right after World (341, 342).
    /// </summary>
    public const int WorldVaultCrnType = 326;
    public const int WorldVaultUnitForERPs = 327;
    public const int WorldVaultValue = 328;
    /// <summary>
    /// World.WorldInstServiceComponent yields WorldWorldInstService, with World twice: once from
    /// the namespace and once from the type name.
    /// </summary>
    public const int WorldWorldInstService = 329;
    /// <summary>
    /// WS.PlayCount (330) and WS.PlayKey (331) are the last data-side entries, because "wo" sorts
    /// before "ws". PlayCount's listener constant, 521, is the last index of all.
    /// </summary>
    public const int WorldWSPlayCount = 330;
    public const int WorldWSPlayKey = 331;
    /// <summary>
    /// The listener block runs from 332 to 521, 190 entries whose types are written without a
    /// namespace. It follows the World.* block because the dot in "World." sorts before the A in
    /// "WorldA". Each name here is its type's name without the Component suffix.
    /// </summary>
    public const int WorldAchieveAsmtStateListener = 332;
    public const int WorldAchieveLastRewardNoListener = 333;
    /// <summary>
    /// Nine listener constants from 334 to 342 put Any directly after World. Their names track data
    /// entries such as AccountPower (1), ActivityCount (6) and VaultValue (328).
    /// </summary>
    public const int WorldAnyAccountPowerListener = 334;
    public const int WorldAnyActivityCountListener = 335;
    public const int WorldAnyBattleStatusChangedEventListener = 336;
    public const int WorldAnyBattleUnitActiveSkillUsedListener = 337;
    public const int WorldAnyNightmareAnyNightmareListener = 338;
    public const int WorldAnyUnitMapIdListener = 339;
    /// <summary>
    /// Armory has one Any form (344) and one plain form (345). Any sorts first because "armoryan"
    /// sorts before "armoryco".
    /// </summary>
    public const int WorldAnyUnitWillBeDestroyedListener = 340;
    public const int WorldAnyVaultUnitForERPsListener = 341;
    public const int WorldAnyVaultValueListener = 342;
    public const int WorldArenaLastMatchTimeListener = 343;
    public const int WorldArmoryAnyColdGearIDListener = 344;
    public const int WorldArmoryColdGearCountListener = 345;
    public const int WorldBadgeAnyAlertOnListener = 346;
    public const int WorldBadgeAnyContDeferListener = 347;
    /// <summary>
    /// ConfLocked (352) and ConfNewAdded (353) have no Any, while the neighbouring Consumable
    /// listener (354) does. Each pair has to be read from its own name.
    /// </summary>
    public const int WorldBadgeAnyContDirtyListener = 348;
    public const int WorldBadgeAnyContNumListener = 349;
    public const int WorldChatAnyGuidListener = 350;
    public const int WorldColBookAnyUnitOpenRewardListener = 351;
    public const int WorldConfLockedListener = 352;
    public const int WorldConfNewAddedListener = 353;
    public const int WorldConsumableAnyValueUpdatedListener = 354;
    /// <summary>
    /// The four Any-form ContOpen listener constants (355 to 358) sort before AsmtCount (359) and
    /// AsmtState (360) because "contopenan" sorts before "contopenas".
    /// </summary>
    public const int WorldContOpenAnyAsmtMisCntListener = 355;
    public const int WorldContOpenAnyPlayCountListener = 356;
    public const int WorldContOpenAnyQuestPointListener = 357;
    public const int WorldContOpenAnyQuestTabListener = 358;
    public const int WorldContOpenAsmtCountListener = 359;
    public const int WorldContOpenAsmtStateListener = 360;
    /// <summary>
    /// Depot has two Any forms (361, 362) and one plain form (363). ColdRelicCount appears in both
    /// forms, at 361 and 363.
    /// </summary>
    public const int WorldDepotAnyColdRelicCountListener = 361;
    public const int WorldDepotAnyColdRelicIDListener = 362;
    public const int WorldDepotColdRelicCountListener = 363;
    public const int WorldDestroyedListener = 364;
    public const int WorldEmbassyRegionGrowthListener = 365;
    /// <summary>
    /// The Embassy listener constants keep the two-level namespace in the name, as
    /// WorldEmbassyRegionGrowthListener (365). They carry no Any.
    /// </summary>
    public const int WorldEmbassyRegionLvSyncListener = 366;
    public const int WorldEmbassySkillLevelListener = 367;
    public const int WorldEntryBattleAnyStatusListener = 368;
    /// <summary>
    /// The three Event listener constants (369 to 371) all insert Any after Event, for
    /// CloseLoadingWindow, Fade and OpenLoadingWindow.
    /// </summary>
    public const int WorldEventAnyCloseLoadingWindowListener = 369;
    public const int WorldEventAnyFadeListener = 370;
    public const int WorldEventAnyOpenLoadingWindowListener = 371;
    public const int WorldEventMgrAnyConnTimeEventListener = 372;
    public const int WorldEventMgrAnyConnTimeEventTodayListener = 373;
    /// <summary>
    /// DailyEventEventIDListener (374) precedes DailyEventListener (375) because "e" sorts before
    /// "l". On the data side the order is reversed, DailyEvent (55) before DailyEventEventID (56),
    /// because "c" sorts before "e".
    /// </summary>
    public const int WorldEventMgrAnyDailyEventEventIDListener = 374;
    public const int WorldEventMgrAnyDailyEventListener = 375;
    public const int WorldEventMgrAnyDailyEventTodayListener = 376;
    public const int WorldEventMgrAnyEventAchieveAsmtFinishedListener = 377;
    public const int WorldEventMgrAnyEventAchieveAsmtIDListener = 378;
    public const int WorldEventMgrAnyEventBoardEventIDListener = 379;
    public const int WorldEventMgrAnyEventBoardListener = 380;
    public const int WorldEventMgrAnyEventBoardTodayListener = 381;
    public const int WorldEventMgrAnyIAREventEventIDListener = 382;
    public const int WorldEventMgrAnyIAREventListener = 383;
    public const int WorldEventMgrAnyIAREventTodayListener = 384;
    public const int WorldEventMgrAnyLoginEventListener = 385;
    public const int WorldEventMgrAnyLoginEventTodayListener = 386;
    /// <summary>
    /// FriendFriend (387) is the only Friend listener constant. FrPoint, FrReco and UIDKey have
    /// none.
    /// </summary>
    public const int WorldFriendFriendListener = 387;
    public const int WorldGachaAnyPickupListener = 388;
    public const int WorldGachaAnyRegionOpenListener = 389;
    /// <summary>
    /// GDUnitListener (390) is the only GD listener constant. GDGear (76) and GDRelic (77) have
    /// none.
    /// </summary>
    public const int WorldGDUnitListener = 390;
    /// <summary>
    /// The Gear listener constants put the three Any forms (391 to 393) before the three plain
    /// forms (394 to 396), because "gearan" sorts before "gearmc", "gearpo" and "gearup".
    /// </summary>
    public const int WorldGearAnyGuidListener = 391;
    public const int WorldGearAnyMCItemIDListener = 392;
    public const int WorldGearAnyUpgradeListener = 393;
    public const int WorldGearMCItemIDListener = 394;
    public const int WorldGearPointListener = 395;
    public const int WorldGearUpgradeListener = 396;
    /// <summary>
    /// The Hero listener constants (397 to 415) begin with HeroAny... because "heroa" sorts before
    /// "herob" of HeroBuffAnySpeedMode (400).
    /// </summary>
    public const int WorldHeroAnySlotExpandCountListener = 397;
    public const int WorldHeroAnyStateBoolValueListener = 398;
    public const int WorldHeroAnyStateIntValueListener = 399;
    public const int WorldHeroBuffAnySpeedModeListener = 400;
    public const int WorldHeroGrowthAnyExpListener = 401;
    public const int WorldHeroGrowthAnyExpStackedListener = 402;
    public const int WorldHeroGrowthAnyLevelListener = 403;
    public const int WorldHeroGrowthAnyUILevelListener = 404;
    public const int WorldHeroRecordAnyConnDayCountListener = 405;
    public const int WorldHeroRecordAnyConnTimeListener = 406;
    public const int WorldHeroShopAnyAbyssWorldTakenListener = 407;
    public const int WorldHeroShopAnyAbyssWorldUnlockListener = 408;
    public const int WorldHeroShopAnyInAppCentListener = 409;
    public const int WorldHeroShopAnyInAppCountListener = 410;
    public const int WorldHeroShopAnyInAppMailCountListener = 411;
    public const int WorldHeroShopAnySpeWorldTakenListener = 412;
    public const int WorldHeroShopAnySpeWorldUnlockListener = 413;
    public const int WorldHeroShopAnyVipLevelListener = 414;
    public const int WorldHeroShopAnyVipPointListener = 415;
    /// <summary>
    /// The eleven IdleStack listener constants (416 to 426) follow the data order from 146, minus
    /// QuickValu and Valu.
    /// </summary>
    public const int WorldIdleStackAnyBuyCountListener = 416;
    public const int WorldIdleStackAnyDiamondNumListener = 417;
    public const int WorldIdleStackAnyFreeCountListener = 418;
    public const int WorldIdleStackAnyHeroExpListener = 419;
    public const int WorldIdleStackAnyIdleRewardTimeListener = 420;
    public const int WorldIdleStackAnyLastMarqueeTimeListener = 421;
    public const int WorldIdleStackAnyLastStackTimeListener = 422;
    public const int WorldIdleStackAnyMarqueeQueueListener = 423;
    public const int WorldIdleStackAnyQuickHeroExpListener = 424;
    public const int WorldIdleStackAnyStackCountListener = 425;
    public const int WorldIdleStackAnyStackSecondsListener = 426;
    public const int WorldIncidentAnyAddListener = 427;
    public const int WorldIncidentAnyIDListener = 428;
    public const int WorldIncidentAnyRecordListener = 429;
    /// <summary>
    /// WorldInfiDgnAnyAbyssBuffListener (430) precedes WorldInfiDgnAnyAbyssListener (431) because
    /// "abyssb" sorts before "abyssl". This matches the data order at 162 and 163.
    /// </summary>
    public const int WorldInfiDgnAnyAbyssBuffListener = 430;
    public const int WorldInfiDgnAnyAbyssListener = 431;
    /// <summary>
    /// The Inven listener constants (432 to 434) are all Any forms, one for each Inven data entry,
    /// in the same order.
    /// </summary>
    public const int WorldInvenAnyItemCountListener = 432;
    public const int WorldInvenAnyItemForInvenListener = 433;
    public const int WorldInvenAnyItemIDListener = 434;
    /// <summary>
    /// This name combines the data namespace Listener, the Any marker and the Listener suffix. It
    /// matches World.Listener.VaultCurrency at 172.
    /// </summary>
    public const int WorldListenerAnyVaultCurrencyListener = 435;
    public const int WorldMainDungeonAnyZoneListener = 436;
    /// <summary>
    /// MarketPrdInst (437) and OfficeSearchSlot (438) have plain listener constants. Both are
    /// written with their full namespace paths.
    /// </summary>
    public const int WorldMarketPrdInstListener = 437;
    public const int WorldOfficeSearchSlotListener = 438;
    /// <summary>
    /// Party has one Any form, InitState (439), and one plain form, UnitEids (440).
    /// </summary>
    public const int WorldPartyAnyInitStateListener = 439;
    public const int WorldPartyUnitEidsListener = 440;
    public const int WorldPassiveEffectAnyInstListener = 441;
    /// <summary>
    /// The Proxy listener constants EarnValu (442) and ServerResp (443) are both Any forms. The
    /// four Proxy data entries from 200 to 203 have none.
    /// </summary>
    public const int WorldProxyAnyEarnValuListener = 442;
    public const int WorldProxyAnyServerRespListener = 443;
    public const int WorldQuestAnyInstsListener = 444;
    public const int WorldRacAnyCountsListener = 445;
    public const int WorldRacAnyIDListener = 446;
    public const int WorldRankAnyTopOrderListener = 447;
    /// <summary>
    /// RankAnyTopOrder (447) precedes RankTopOrder (448) because "ranka" sorts before "rankt".
    /// </summary>
    public const int WorldRankTopOrderListener = 448;
    /// <summary>
    /// The Relic listener constants put the three Any forms (449 to 451) before MCItemID (452),
    /// because "relican" sorts before "relicmc".
    /// </summary>
    public const int WorldRelicAnyGuidListener = 449;
    public const int WorldRelicAnyOfferBoughtListener = 450;
    public const int WorldRelicAnyUserSetEffectListener = 451;
    public const int WorldRelicMCItemIDListener = 452;
    /// <summary>
    /// The Shop listener constants (453 to 458) are all Any forms and follow the data order from
    /// 220, skipping the ID, Index and CustomValu entries.
    /// </summary>
    public const int WorldShopAnyCRMListener = 453;
    public const int WorldShopAnyDisplayListener = 454;
    public const int WorldShopAnyPassListener = 455;
    public const int WorldShopAnyPassReqListener = 456;
    public const int WorldShopAnyShopPrdListener = 457;
    public const int WorldShopAnySubscrListener = 458;
    /// <summary>
    /// SocialAnyPlayerInfo (459) precedes SocialPlayerInfo (460), and StoryBookState (461) follows
    /// because "soc" sorts before "sto".
    /// </summary>
    public const int WorldSocialAnyPlayerInfoListener = 459;
    public const int WorldSocialPlayerInfoListener = 460;
    public const int WorldStoryBookStateListener = 461;
    /// <summary>
    /// The 38 UIStat listener constants fill 462 to 499, but their order differs from the data
    /// order at 241 to 280, because "ListenerComponent" replaces "Component" in the compared name.
    /// </summary>
    public const int WorldUIStatADAmpListener = 462;
    public const int WorldUIStatADDefListener = 463;
    public const int WorldUIStatADDmgReduceListener = 464;
    public const int WorldUIStatADDodListener = 465;
    public const int WorldUIStatADHitListener = 466;
    public const int WorldUIStatADIgnoreDefListener = 467;
    /// <summary>
    /// ADListener (468) falls after ADIgnoreDef (467) because "adl" sorts after "adi". On the data
    /// side, bare AD sits at 242, right after ADAmp, where "adco" was compared instead.
    /// </summary>
    public const int WorldUIStatADListener = 468;
    public const int WorldUIStatADPeneListener = 469;
    public const int WorldUIStatADResListener = 470;
    public const int WorldUIStatAPAmpListener = 471;
    public const int WorldUIStatAPDefListener = 472;
    public const int WorldUIStatAPDmgReduceListener = 473;
    public const int WorldUIStatAPDodListener = 474;
    public const int WorldUIStatAPHitListener = 475;
    public const int WorldUIStatAPIgnoreDefListener = 476;
    public const int WorldUIStatAPListener = 477;
    public const int WorldUIStatAPPeneListener = 478;
    public const int WorldUIStatAPResListener = 479;
    public const int WorldUIStatAtkDelayListener = 480;
    public const int WorldUIStatAtkRangeListener = 481;
    public const int WorldUIStatCooltimeListener = 482;
    /// <summary>
    /// CriDmg_PListener (483) precedes CriDmgListener (484) because the underscore (95) sorts
    /// before l (108). This is the same order as on the data side at 262 and 263.
    /// </summary>
    public const int WorldUIStatCriDmg_PListener = 483;
    public const int WorldUIStatCriDmgListener = 484;
    public const int WorldUIStatCridResListener = 485;
    public const int WorldUIStatCriRateListener = 486;
    public const int WorldUIStatHealIncListener = 487;
    public const int WorldUIStatHPListener = 488;
    public const int WorldUIStatHPRestoreListener = 489;
    public const int WorldUIStatMoveSpeedListener = 490;
    public const int WorldUIStatTotalAmpListener = 491;
    public const int WorldUIStatTotalAtkListener = 492;
    public const int WorldUIStatTotalDefListener = 493;
    public const int WorldUIStatTotalDmgReduceListener = 494;
    public const int WorldUIStatTotalDodListener = 495;
    public const int WorldUIStatTotalHitListener = 496;
    public const int WorldUIStatTotalIgnoreDefListener = 497;
    public const int WorldUIStatTotalPeneListener = 498;
    public const int WorldUIStatTotalResListener = 499;
    /// <summary>
    /// The two Unit Any forms (500, 501) sort ahead of the plain forms because "unitan" sorts
    /// before "unitas". AscendAvail appears in both forms, at 500 and 502.
    /// </summary>
    public const int WorldUnitAnyAscendAvailListener = 500;
    public const int WorldUnitAnyGuidListener = 501;
    public const int WorldUnitAscendAvailListener = 502;
    public const int WorldUnitFollowLevelListener = 503;
    public const int WorldUnitGearPartGABetterAvailListener = 504;
    public const int WorldUnitGearPartGAListener = 505;
    public const int WorldUnitGearPartGBBetterAvailListener = 506;
    public const int WorldUnitGearPartGBListener = 507;
    public const int WorldUnitGearPartGCBetterAvailListener = 508;
    public const int WorldUnitGearPartGCListener = 509;
    public const int WorldUnitUpperPassiveSkillLevelListener = 510;
    public const int WorldUnitUpperPassiveSkillLevelUpAvailListener = 511;
    /// <summary>
    /// The nine User listener constants (512 to 520) are all Any forms. AccountInfo,
    /// ArenaBattleCount, ConfigKey, CreatePlayerTime, GameUserID and Self have none.
    /// </summary>
    public const int WorldUserAnyChatChannerNoListener = 512;
    public const int WorldUserAnyConfigBoolValueListener = 513;
    public const int WorldUserAnyConfigForDayListener = 514;
    public const int WorldUserAnyConfigIntValueListener = 515;
    public const int WorldUserAnyConfigStringValueListener = 516;
    public const int WorldUserAnyGreetingListener = 517;
    public const int WorldUserAnyNickChangeCountListener = 518;
    public const int WorldUserAnyNickNameListener = 519;
    public const int WorldUserAnyPortraitListener = 520;
    /// <summary>
    /// The last constant, 521, is TotalComponents minus one. A loop from 0 while below
    /// TotalComponents visits it last.
    /// </summary>
    public const int WorldWSAnyPlayCountListener = 521;

    /// <summary>
    /// Equals 521 + 1, the count of consecutive constants from 0. It is also the length of
    /// componentNames and of componentTypes, so an array of this size has one slot per index. After
    /// an insertion it has to grow along with both arrays.
    /// </summary>
    public const int TotalComponents = 522;

    /// <summary>
    /// Holds one string per index, spelling the constant name at that position, so
    /// componentNames[WorldUnit] is "WorldUnit". The strings do not follow Type.Name: index 29
    /// holds "WorldConsumableUpdateTarget" for type UpdateTarget. As a static readonly array it
    /// cannot be replaced, but its elements can be overwritten, and a change is seen by every
    /// reader.
    /// </summary>
    public static readonly string[] componentNames = {
        "Id",
        "WorldAccountPower",
        "WorldAchieveAsmtState",
        "WorldAchieveGroupID",
        "WorldAchieveLastRewardNo",
        "WorldActivity",
        "WorldActivityCount",
        "WorldActivityKey",
        "WorldActivityReceive",
        "WorldArenaArenaRank",
        "WorldArenaLastMatchTime",
        "WorldArmoryColdGearCount",
        "WorldArmoryColdGearID",
        "WorldArmoryColdGearIDObj",
        "WorldBadgeAlertOn",
        "WorldBadgeContDefer",
        "WorldBadgeContDirty",
        "WorldBadgeContNum",
        "WorldBadgeTargetID",
        "WorldBattleStatusChangedEvent",
        "WorldBattleUnitActiveSkillUsed",
        "WorldChatGuid",
        "WorldChatMessage",
        "WorldColBookUnitOpenReward",
        "WorldConfLocked",
        "WorldConfNewAdded",
        "WorldConnTimeNetPend",
        "WorldConnTimeNow",
        "WorldConnTimeToAdd",
        "WorldConsumableUpdateTarget",
        "WorldConsumableValueUpdated",
        "WorldContOpenAsmtCount",
        "WorldContOpenAsmtMisCnt",
        "WorldContOpenAsmtState",
        "WorldContOpenOpenID",
        "WorldContOpenPlayCount",
        "WorldContOpenQuestPoint",
        "WorldContOpenQuestTab",
        "WorldCreateDate",
        "WorldDepotColdRelicCount",
        "WorldDepotColdRelicID",
        "WorldDepotColdRelicIDObj",
        "WorldDestroyed",
        "WorldEmbassyRegionGrowth",
        "WorldEmbassyRegionLvSync",
        "WorldEmbassyRegionRegionID",
        "WorldEmbassySkillKey",
        "WorldEmbassySkillLevel",
        "WorldEntryBattleStatus",
        "WorldEventCloseLoadingWindow",
        "WorldEventFade",
        "WorldEventOpenLoadingWindow",
        "WorldEventMgrConnTimeEvent",
        "WorldEventMgrConnTimeEventEventID",
        "WorldEventMgrConnTimeEventToday",
        "WorldEventMgrDailyEvent",
        "WorldEventMgrDailyEventEventID",
        "WorldEventMgrDailyEventToday",
        "WorldEventMgrEventAchieveAsmtFinished",
        "WorldEventMgrEventAchieveAsmtID",
        "WorldEventMgrEventBoard",
        "WorldEventMgrEventBoardEventID",
        "WorldEventMgrEventBoardToday",
        "WorldEventMgrIAREvent",
        "WorldEventMgrIAREventEventID",
        "WorldEventMgrIAREventToday",
        "WorldEventMgrLoginEvent",
        "WorldEventMgrLoginEventEventID",
        "WorldEventMgrLoginEventToday",
        "WorldFinishedTutorialIDSet",
        "WorldFriendFriend",
        "WorldFriendFrPoint",
        "WorldFriendFrReco",
        "WorldFriendUIDKey",
        "WorldGachaPickup",
        "WorldGachaRegionOpen",
        "WorldGDGear",
        "WorldGDRelic",
        "WorldGDUnit",
        "WorldGearGuid",
        "WorldGearMCItemID",
        "WorldGearPoint",
        "WorldGearUnitGuid",
        "WorldGearUpgrade",
        "WorldHelpMats",
        "WorldHelpStonger",
        "WorldHelpTeam",
        "WorldHeroBuffSpeedMode",
        "WorldHeroGameBeginTime",
        "WorldHeroGrowthExp",
        "WorldHeroGrowthExpStacked",
        "WorldHeroGrowthLevel",
        "WorldHeroGrowthUILevel",
        "WorldHeroHighKey",
        "WorldHeroHighValue",
        "WorldHeroOTRTaken",
        "WorldHeroRecordConnDayCount",
        "WorldHeroRecordConnTime",
        "WorldHeroShopAbyssWorldTaken",
        "WorldHeroShopAbyssWorldUnlock",
        "WorldHeroShopInAppCent",
        "WorldHeroShopInAppCount",
        "WorldHeroShopInAppMailCount",
        "WorldHeroShopSpeWorldTaken",
        "WorldHeroShopSpeWorldUnlock",
        "WorldHeroShopVipLevel",
        "WorldHeroShopVipPoint",
        "WorldHeroSlotExpandCount",
        "WorldHeroSlotExpandSlotLimitID",
        "WorldHeroStateBoolKey",
        "WorldHeroStateBoolValue",
        "WorldHeroStateIntKey",
        "WorldHeroStateIntValue",
        "WorldHeroVillageOpens",
        "WorldHeroStatsFacFam",
        "WorldHeroStatsFacFamValues",
        "WorldHeroStatsFaction",
        "WorldHeroStatsFactionValues",
        "WorldHeroStatsFamGr",
        "WorldHeroStatsFamGrFac",
        "WorldHeroStatsFamGrFacValues",
        "WorldHeroStatsFamGrValues",
        "WorldHeroStatsFamily",
        "WorldHeroStatsFamilyValues",
        "WorldHeroStatsFamSet",
        "WorldHeroStatsFamSetValues",
        "WorldHeroStatsGrade",
        "WorldHeroStatsGradeSet",
        "WorldHeroStatsGradeSetValues",
        "WorldHeroStatsGradeValues",
        "WorldHeroStatsItemCat",
        "WorldHeroStatsItemCatValues",
        "WorldHeroStatsRegion",
        "WorldHeroStatsRegionFam",
        "WorldHeroStatsRegionFamValues",
        "WorldHeroStatsRegionGr",
        "WorldHeroStatsRegionGrValues",
        "WorldHeroStatsRegionValues",
        "WorldHeroStatsRelic",
        "WorldHeroStatsRelicValues",
        "WorldHeroStatsSpecialty",
        "WorldHeroStatsSpecialtyValues",
        "WorldHeroStatsUnit",
        "WorldHeroStatsUnitLv",
        "WorldHeroStatsUnitLvValues",
        "WorldHeroStatsUnitValues",
        "WorldIdleStackBuyCount",
        "WorldIdleStackDiamondNum",
        "WorldIdleStackFreeCount",
        "WorldIdleStackHeroExp",
        "WorldIdleStackIdleRewardTime",
        "WorldIdleStackLastMarqueeTime",
        "WorldIdleStackLastStackTime",
        "WorldIdleStackMarqueeQueue",
        "WorldIdleStackQuickHeroExp",
        "WorldIdleStackQuickValu",
        "WorldIdleStackStackCount",
        "WorldIdleStackStackSeconds",
        "WorldIdleStackValu",
        "WorldIncidentAdd",
        "WorldIncidentID",
        "WorldIncidentRecord",
        "WorldInfiDgnAbyssBuff",
        "WorldInfiDgnAbyss",
        "WorldInvenItemCount",
        "WorldInvenItemForInven",
        "WorldInvenItemID",
        "WorldLastAddDate",
        "WorldLearnGuideFinished",
        "WorldLearnGuideID",
        "WorldLearnGuideStepIDs",
        "WorldListenerUI",
        "WorldListenerVaultCurrency",
        "WorldMainDungeonZone",
        "WorldMarketPrdGuid",
        "WorldMarketPrdInst",
        "WorldMarketSetID",
        "WorldMarketSetOpenID",
        "WorldMessageGUID",
        "WorldMessageValue",
        "WorldMsgMgrMsgID",
        "WorldMsgMgrMsgState",
        "WorldNightmareNightmare",
        "WorldOfficeSearchMainID",
        "WorldOfficeSearchSlot",
        "WorldPartyDefaultModified",
        "WorldPartyEnemy",
        "WorldPartyID",
        "WorldPartyInitState",
        "WorldPartyRelicRegionSetAvailHash",
        "WorldPartyUnitEids",
        "WorldPassiveEffectData",
        "WorldPassiveEffectEmbassyEffectKey",
        "WorldPassiveEffectGearBasicStat",
        "WorldPassiveEffectInst",
        "WorldPassiveEffectOpenedLv",
        "WorldPassiveEffectPartyInfo",
        "WorldPassiveEffectStatIndex",
        "WorldProxyEarnValu",
        "WorldProxyServerResp",
        "WorldProxyUnitRemovedFromParty",
        "WorldProxyUpdateAccountPower",
        "WorldProxyUpdateUIStat",
        "WorldProxyUpdateUserNightmareBuff",
        "WorldQuestInsts",
        "WorldRacCounts",
        "WorldRacCurrentPlayingID",
        "WorldRacID",
        "WorldRankOrderTableID",
        "WorldRankTopOrder",
        "WorldRankRewardOrderTaken",
        "WorldRelicEffectIDs",
        "WorldRelicEnemyDisplayedGuids",
        "WorldRelicGuid",
        "WorldRelicMCItemID",
        "WorldRelicOfferBought",
        "WorldRelicOfferIndex",
        "WorldRelicOfferRefreshTime",
        "WorldRelicUserSetEffect",
        "WorldRelicHelperService",
        "WorldShopCRM",
        "WorldShopCRMID",
        "WorldShopCustomValu",
        "WorldShopDisplay",
        "WorldShopDisplayID",
        "WorldShopPass",
        "WorldShopPassIndex",
        "WorldShopPassReq",
        "WorldShopShopPrd",
        "WorldShopShopPrdID",
        "WorldShopSubscr",
        "WorldShopSubscrID",
        "WorldSocialArenaLoopRecord",
        "WorldSocialPartySubID",
        "WorldSocialPlayerInfo",
        "WorldSocialPlayerInfoUpdateTime",
        "WorldSocialPlGaUID",
        "WorldStoryBookID",
        "WorldStoryBookStartVal",
        "WorldStoryBookState",
        "WorldTestPowerLimitOff",
        "WorldUIStatADAmp",
        "WorldUIStatAD",
        "WorldUIStatADDef",
        "WorldUIStatADDmgReduce",
        "WorldUIStatADDod",
        "WorldUIStatADHit",
        "WorldUIStatADIgnoreDef",
        "WorldUIStatADPene",
        "WorldUIStatADRes",
        "WorldUIStatAPAmp",
        "WorldUIStatAP",
        "WorldUIStatAPDef",
        "WorldUIStatAPDmgReduce",
        "WorldUIStatAPDod",
        "WorldUIStatAPHit",
        "WorldUIStatAPIgnoreDef",
        "WorldUIStatAPPene",
        "WorldUIStatAPRes",
        "WorldUIStatAtkDelay",
        "WorldUIStatAtkRange",
        "WorldUIStatCooltime",
        "WorldUIStatCriDmg_P",
        "WorldUIStatCriDmg",
        "WorldUIStatCridRes",
        "WorldUIStatCriRate",
        "WorldUIStatHealInc",
        "WorldUIStatHP",
        "WorldUIStatHPRestore",
        "WorldUIStatInfo",
        "WorldUIStatMoveSpeed",
        "WorldUIStatTotalAmp",
        "WorldUIStatTotalAtk",
        "WorldUIStatTotalDef",
        "WorldUIStatTotalDmgReduce",
        "WorldUIStatTotalDod",
        "WorldUIStatTotalHit",
        "WorldUIStatTotalIgnoreDef",
        "WorldUIStatTotalPene",
        "WorldUIStatTotalRes",
        "WorldUIStatUpdatePartyInfo",
        "WorldUnitActiveSkillCurrentID",
        "WorldUnitAscendAvail",
        "WorldUnitBodyLevel",
        "WorldUnitDefaultPowerBaseUnits",
        "WorldUnitDefaultPower",
        "WorldUnitDefaultPowerUpdateDirty",
        "WorldUnitFollowLevel",
        "WorldUnitGearPartGABetterAvail",
        "WorldUnitGearPartGA",
        "WorldUnitGearPartGBBetterAvail",
        "WorldUnitGearPartGB",
        "WorldUnitGearPartGCBetterAvail",
        "WorldUnitGearPartGC",
        "WorldUnitGuid",
        "WorldUnitOldLevel",
        "WorldUnitRarityOverride",
        "WorldUnitStageGearOverride",
        "WorldUnitStageStatRate",
        "WorldUnitTestBattleActiveSkillForbidden",
        "WorldUnitTestBattleMoveForbidden",
        "WorldUnitTestBattleNormalAtkForbidden",
        "WorldUnitUIStatRef",
        "WorldUnitUpperPassiveSkillLevel",
        "WorldUnitUpperPassiveSkillLevelUpAvail",
        "WorldUnit",
        "WorldUnitHelperService",
        "WorldUnitMap",
        "WorldUnitMapId",
        "WorldUnitWillBeDestroyed",
        "WorldUserAccountInfo",
        "WorldUserArenaBattleCount",
        "WorldUserChatChannerNo",
        "WorldUserConfigBoolValue",
        "WorldUserConfigForDay",
        "WorldUserConfigIntValue",
        "WorldUserConfigKey",
        "WorldUserConfigStringValue",
        "WorldUserCreatePlayerTime",
        "WorldUserGameUserID",
        "WorldUserGreeting",
        "WorldUserNickChangeCount",
        "WorldUserNickName",
        "WorldUserPortrait",
        "WorldUserSelf",
        "WorldUserOwned",
        "WorldVaultCrnType",
        "WorldVaultUnitForERPs",
        "WorldVaultValue",
        "WorldWorldInstService",
        "WorldWSPlayCount",
        "WorldWSPlayKey",
        "WorldAchieveAsmtStateListener",
        "WorldAchieveLastRewardNoListener",
        "WorldAnyAccountPowerListener",
        "WorldAnyActivityCountListener",
        "WorldAnyBattleStatusChangedEventListener",
        "WorldAnyBattleUnitActiveSkillUsedListener",
        "WorldAnyNightmareAnyNightmareListener",
        "WorldAnyUnitMapIdListener",
        "WorldAnyUnitWillBeDestroyedListener",
        "WorldAnyVaultUnitForERPsListener",
        "WorldAnyVaultValueListener",
        "WorldArenaLastMatchTimeListener",
        "WorldArmoryAnyColdGearIDListener",
        "WorldArmoryColdGearCountListener",
        "WorldBadgeAnyAlertOnListener",
        "WorldBadgeAnyContDeferListener",
        "WorldBadgeAnyContDirtyListener",
        "WorldBadgeAnyContNumListener",
        "WorldChatAnyGuidListener",
        "WorldColBookAnyUnitOpenRewardListener",
        "WorldConfLockedListener",
        "WorldConfNewAddedListener",
        "WorldConsumableAnyValueUpdatedListener",
        "WorldContOpenAnyAsmtMisCntListener",
        "WorldContOpenAnyPlayCountListener",
        "WorldContOpenAnyQuestPointListener",
        "WorldContOpenAnyQuestTabListener",
        "WorldContOpenAsmtCountListener",
        "WorldContOpenAsmtStateListener",
        "WorldDepotAnyColdRelicCountListener",
        "WorldDepotAnyColdRelicIDListener",
        "WorldDepotColdRelicCountListener",
        "WorldDestroyedListener",
        "WorldEmbassyRegionGrowthListener",
        "WorldEmbassyRegionLvSyncListener",
        "WorldEmbassySkillLevelListener",
        "WorldEntryBattleAnyStatusListener",
        "WorldEventAnyCloseLoadingWindowListener",
        "WorldEventAnyFadeListener",
        "WorldEventAnyOpenLoadingWindowListener",
        "WorldEventMgrAnyConnTimeEventListener",
        "WorldEventMgrAnyConnTimeEventTodayListener",
        "WorldEventMgrAnyDailyEventEventIDListener",
        "WorldEventMgrAnyDailyEventListener",
        "WorldEventMgrAnyDailyEventTodayListener",
        "WorldEventMgrAnyEventAchieveAsmtFinishedListener",
        "WorldEventMgrAnyEventAchieveAsmtIDListener",
        "WorldEventMgrAnyEventBoardEventIDListener",
        "WorldEventMgrAnyEventBoardListener",
        "WorldEventMgrAnyEventBoardTodayListener",
        "WorldEventMgrAnyIAREventEventIDListener",
        "WorldEventMgrAnyIAREventListener",
        "WorldEventMgrAnyIAREventTodayListener",
        "WorldEventMgrAnyLoginEventListener",
        "WorldEventMgrAnyLoginEventTodayListener",
        "WorldFriendFriendListener",
        "WorldGachaAnyPickupListener",
        "WorldGachaAnyRegionOpenListener",
        "WorldGDUnitListener",
        "WorldGearAnyGuidListener",
        "WorldGearAnyMCItemIDListener",
        "WorldGearAnyUpgradeListener",
        "WorldGearMCItemIDListener",
        "WorldGearPointListener",
        "WorldGearUpgradeListener",
        "WorldHeroAnySlotExpandCountListener",
        "WorldHeroAnyStateBoolValueListener",
        "WorldHeroAnyStateIntValueListener",
        "WorldHeroBuffAnySpeedModeListener",
        "WorldHeroGrowthAnyExpListener",
        "WorldHeroGrowthAnyExpStackedListener",
        "WorldHeroGrowthAnyLevelListener",
        "WorldHeroGrowthAnyUILevelListener",
        "WorldHeroRecordAnyConnDayCountListener",
        "WorldHeroRecordAnyConnTimeListener",
        "WorldHeroShopAnyAbyssWorldTakenListener",
        "WorldHeroShopAnyAbyssWorldUnlockListener",
        "WorldHeroShopAnyInAppCentListener",
        "WorldHeroShopAnyInAppCountListener",
        "WorldHeroShopAnyInAppMailCountListener",
        "WorldHeroShopAnySpeWorldTakenListener",
        "WorldHeroShopAnySpeWorldUnlockListener",
        "WorldHeroShopAnyVipLevelListener",
        "WorldHeroShopAnyVipPointListener",
        "WorldIdleStackAnyBuyCountListener",
        "WorldIdleStackAnyDiamondNumListener",
        "WorldIdleStackAnyFreeCountListener",
        "WorldIdleStackAnyHeroExpListener",
        "WorldIdleStackAnyIdleRewardTimeListener",
        "WorldIdleStackAnyLastMarqueeTimeListener",
        "WorldIdleStackAnyLastStackTimeListener",
        "WorldIdleStackAnyMarqueeQueueListener",
        "WorldIdleStackAnyQuickHeroExpListener",
        "WorldIdleStackAnyStackCountListener",
        "WorldIdleStackAnyStackSecondsListener",
        "WorldIncidentAnyAddListener",
        "WorldIncidentAnyIDListener",
        "WorldIncidentAnyRecordListener",
        "WorldInfiDgnAnyAbyssBuffListener",
        "WorldInfiDgnAnyAbyssListener",
        "WorldInvenAnyItemCountListener",
        "WorldInvenAnyItemForInvenListener",
        "WorldInvenAnyItemIDListener",
        "WorldListenerAnyVaultCurrencyListener",
        "WorldMainDungeonAnyZoneListener",
        "WorldMarketPrdInstListener",
        "WorldOfficeSearchSlotListener",
        "WorldPartyAnyInitStateListener",
        "WorldPartyUnitEidsListener",
        "WorldPassiveEffectAnyInstListener",
        "WorldProxyAnyEarnValuListener",
        "WorldProxyAnyServerRespListener",
        "WorldQuestAnyInstsListener",
        "WorldRacAnyCountsListener",
        "WorldRacAnyIDListener",
        "WorldRankAnyTopOrderListener",
        "WorldRankTopOrderListener",
        "WorldRelicAnyGuidListener",
        "WorldRelicAnyOfferBoughtListener",
        "WorldRelicAnyUserSetEffectListener",
        "WorldRelicMCItemIDListener",
        "WorldShopAnyCRMListener",
        "WorldShopAnyDisplayListener",
        "WorldShopAnyPassListener",
        "WorldShopAnyPassReqListener",
        "WorldShopAnyShopPrdListener",
        "WorldShopAnySubscrListener",
        "WorldSocialAnyPlayerInfoListener",
        "WorldSocialPlayerInfoListener",
        "WorldStoryBookStateListener",
        "WorldUIStatADAmpListener",
        "WorldUIStatADDefListener",
        "WorldUIStatADDmgReduceListener",
        "WorldUIStatADDodListener",
        "WorldUIStatADHitListener",
        "WorldUIStatADIgnoreDefListener",
        "WorldUIStatADListener",
        "WorldUIStatADPeneListener",
        "WorldUIStatADResListener",
        "WorldUIStatAPAmpListener",
        "WorldUIStatAPDefListener",
        "WorldUIStatAPDmgReduceListener",
        "WorldUIStatAPDodListener",
        "WorldUIStatAPHitListener",
        "WorldUIStatAPIgnoreDefListener",
        "WorldUIStatAPListener",
        "WorldUIStatAPPeneListener",
        "WorldUIStatAPResListener",
        "WorldUIStatAtkDelayListener",
        "WorldUIStatAtkRangeListener",
        "WorldUIStatCooltimeListener",
        "WorldUIStatCriDmg_PListener",
        "WorldUIStatCriDmgListener",
        "WorldUIStatCridResListener",
        "WorldUIStatCriRateListener",
        "WorldUIStatHealIncListener",
        "WorldUIStatHPListener",
        "WorldUIStatHPRestoreListener",
        "WorldUIStatMoveSpeedListener",
        "WorldUIStatTotalAmpListener",
        "WorldUIStatTotalAtkListener",
        "WorldUIStatTotalDefListener",
        "WorldUIStatTotalDmgReduceListener",
        "WorldUIStatTotalDodListener",
        "WorldUIStatTotalHitListener",
        "WorldUIStatTotalIgnoreDefListener",
        "WorldUIStatTotalPeneListener",
        "WorldUIStatTotalResListener",
        "WorldUnitAnyAscendAvailListener",
        "WorldUnitAnyGuidListener",
        "WorldUnitAscendAvailListener",
        "WorldUnitFollowLevelListener",
        "WorldUnitGearPartGABetterAvailListener",
        "WorldUnitGearPartGAListener",
        "WorldUnitGearPartGBBetterAvailListener",
        "WorldUnitGearPartGBListener",
        "WorldUnitGearPartGCBetterAvailListener",
        "WorldUnitGearPartGCListener",
        "WorldUnitUpperPassiveSkillLevelListener",
        "WorldUnitUpperPassiveSkillLevelUpAvailListener",
        "WorldUserAnyChatChannerNoListener",
        "WorldUserAnyConfigBoolValueListener",
        "WorldUserAnyConfigForDayListener",
        "WorldUserAnyConfigIntValueListener",
        "WorldUserAnyConfigStringValueListener",
        "WorldUserAnyGreetingListener",
        "WorldUserAnyNickChangeCountListener",
        "WorldUserAnyNickNameListener",
        "WorldUserAnyPortraitListener",
        "WorldWSAnyPlayCountListener"
    };

    /// <summary>
    /// Holds the System.Type for each index, in the same order as componentNames, so
    /// componentTypes[305] is World.UnitComponent while componentNames[305] is "WorldUnit". An
    /// insertion placed out of step with the constants or the names would pair each later index
    /// with the wrong type. Like componentNames, the array reference is fixed but its elements stay
    /// writable.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(IdComponent),
        typeof(World.AccountPowerComponent),
        typeof(World.Achieve.AsmtStateComponent),
        typeof(World.Achieve.GroupIDComponent),
        typeof(World.Achieve.LastRewardNoComponent),
        typeof(World.ActivityComponent),
        typeof(World.ActivityCountComponent),
        typeof(World.ActivityKeyComponent),
        typeof(World.ActivityReceiveComponent),
        typeof(World.Arena.ArenaRankComponent),
        typeof(World.Arena.LastMatchTimeComponent),
        typeof(World.Armory.ColdGearCountComponent),
        typeof(World.Armory.ColdGearIDComponent),
        typeof(World.Armory.ColdGearIDObjComponent),
        typeof(World.Badge.AlertOnComponent),
        typeof(World.Badge.ContDeferComponent),
        typeof(World.Badge.ContDirtyComponent),
        typeof(World.Badge.ContNumComponent),
        typeof(World.Badge.TargetIDComponent),
        typeof(World.BattleStatusChangedEventComponent),
        typeof(World.BattleUnitActiveSkillUsedComponent),
        typeof(World.Chat.GuidComponent),
        typeof(World.Chat.MessageComponent),
        typeof(World.ColBook.UnitOpenRewardComponent),
        typeof(World.Conf.LockedComponent),
        typeof(World.Conf.NewAddedComponent),
        typeof(World.ConnTimeNetPendComponent),
        typeof(World.ConnTimeNowComponent),
        typeof(World.ConnTimeToAddComponent),
        typeof(World.Consumable.UpdateTarget),
        typeof(World.Consumable.ValueUpdated),
        typeof(World.ContOpen.AsmtCountComponent),
        typeof(World.ContOpen.AsmtMisCntComponent),
        typeof(World.ContOpen.AsmtStateComponent),
        typeof(World.ContOpen.OpenIDComponent),
        typeof(World.ContOpen.PlayCountComponent),
        typeof(World.ContOpen.QuestPointComponent),
        typeof(World.ContOpen.QuestTabComponent),
        typeof(World.CreateDateComponent),
        typeof(World.Depot.ColdRelicCountComponent),
        typeof(World.Depot.ColdRelicIDComponent),
        typeof(World.Depot.ColdRelicIDObjComponent),
        typeof(World.DestroyedComponent),
        typeof(World.Embassy.Region.GrowthComponent),
        typeof(World.Embassy.Region.LvSyncComponent),
        typeof(World.Embassy.Region.RegionIDComponent),
        typeof(World.Embassy.Skill.KeyComponent),
        typeof(World.Embassy.Skill.LevelComponent),
        typeof(World.EntryBattle.StatusComponent),
        typeof(World.Event.CloseLoadingWindow),
        typeof(World.Event.FadeComponent),
        typeof(World.Event.OpenLoadingWindow),
        typeof(World.EventMgr.ConnTimeEventComponent),
        typeof(World.EventMgr.ConnTimeEventEventIDComponent),
        typeof(World.EventMgr.ConnTimeEventTodayComponent),
        typeof(World.EventMgr.DailyEventComponent),
        typeof(World.EventMgr.DailyEventEventIDComponent),
        typeof(World.EventMgr.DailyEventTodayComponent),
        typeof(World.EventMgr.EventAchieveAsmtFinishedComponent),
        typeof(World.EventMgr.EventAchieveAsmtIDComponent),
        typeof(World.EventMgr.EventBoardComponent),
        typeof(World.EventMgr.EventBoardEventIDComponent),
        typeof(World.EventMgr.EventBoardTodayComponent),
        typeof(World.EventMgr.IAREventComponent),
        typeof(World.EventMgr.IAREventEventIDComponent),
        typeof(World.EventMgr.IAREventTodayComponent),
        typeof(World.EventMgr.LoginEventComponent),
        typeof(World.EventMgr.LoginEventEventIDComponent),
        typeof(World.EventMgr.LoginEventTodayComponent),
        typeof(World.FinishedTutorialIDSetComponent),
        typeof(World.Friend.FriendComponent),
        typeof(World.Friend.FrPointComponent),
        typeof(World.Friend.FrRecoComponent),
        typeof(World.Friend.UIDKeyComponent),
        typeof(World.Gacha.PickupComponent),
        typeof(World.Gacha.RegionOpenComponent),
        typeof(World.GDGearComponent),
        typeof(World.GDRelicComponent),
        typeof(World.GDUnitComponent),
        typeof(World.Gear.GuidComponent),
        typeof(World.Gear.MCItemIDComponent),
        typeof(World.Gear.PointComponent),
        typeof(World.Gear.UnitGuidComponent),
        typeof(World.Gear.UpgradeComponent),
        typeof(World.HelpMatsComponent),
        typeof(World.HelpStongerComponent),
        typeof(World.HelpTeamComponent),
        typeof(World.Hero.Buff.SpeedModeComponent),
        typeof(World.Hero.GameBeginTimeComponent),
        typeof(World.Hero.Growth.ExpComponent),
        typeof(World.Hero.Growth.ExpStackedComponent),
        typeof(World.Hero.Growth.LevelComponent),
        typeof(World.Hero.Growth.UILevelComponent),
        typeof(World.Hero.HighKeyComponent),
        typeof(World.Hero.HighValueComponent),
        typeof(World.Hero.OTR.TakenComponent),
        typeof(World.Hero.Record.ConnDayCountComponent),
        typeof(World.Hero.Record.ConnTimeComponent),
        typeof(World.Hero.Shop.AbyssWorldTakenComponent),
        typeof(World.Hero.Shop.AbyssWorldUnlockComponent),
        typeof(World.Hero.Shop.InAppCentComponent),
        typeof(World.Hero.Shop.InAppCountComponent),
        typeof(World.Hero.Shop.InAppMailCountComponent),
        typeof(World.Hero.Shop.SpeWorldTakenComponent),
        typeof(World.Hero.Shop.SpeWorldUnlockComponent),
        typeof(World.Hero.Shop.VipLevelComponent),
        typeof(World.Hero.Shop.VipPointComponent),
        typeof(World.Hero.SlotExpandCountComponent),
        typeof(World.Hero.SlotExpandSlotLimitIDComponent),
        typeof(World.Hero.StateBoolKeyComponent),
        typeof(World.Hero.StateBoolValueComponent),
        typeof(World.Hero.StateIntKeyComponent),
        typeof(World.Hero.StateIntValueComponent),
        typeof(World.Hero.Village.OpensComponent),
        typeof(World.HeroStats.FacFamComponent),
        typeof(World.HeroStats.FacFamValuesComponent),
        typeof(World.HeroStats.FactionComponent),
        typeof(World.HeroStats.FactionValuesComponent),
        typeof(World.HeroStats.FamGrComponent),
        typeof(World.HeroStats.FamGrFacComponent),
        typeof(World.HeroStats.FamGrFacValuesComponent),
        typeof(World.HeroStats.FamGrValuesComponent),
        typeof(World.HeroStats.FamilyComponent),
        typeof(World.HeroStats.FamilyValuesComponent),
        typeof(World.HeroStats.FamSetComponent),
        typeof(World.HeroStats.FamSetValuesComponent),
        typeof(World.HeroStats.GradeComponent),
        typeof(World.HeroStats.GradeSetComponent),
        typeof(World.HeroStats.GradeSetValuesComponent),
        typeof(World.HeroStats.GradeValuesComponent),
        typeof(World.HeroStats.ItemCatComponent),
        typeof(World.HeroStats.ItemCatValuesComponent),
        typeof(World.HeroStats.RegionComponent),
        typeof(World.HeroStats.RegionFamComponent),
        typeof(World.HeroStats.RegionFamValuesComponent),
        typeof(World.HeroStats.RegionGrComponent),
        typeof(World.HeroStats.RegionGrValuesComponent),
        typeof(World.HeroStats.RegionValuesComponent),
        typeof(World.HeroStats.RelicComponent),
        typeof(World.HeroStats.RelicValuesComponent),
        typeof(World.HeroStats.SpecialtyComponent),
        typeof(World.HeroStats.SpecialtyValuesComponent),
        typeof(World.HeroStats.UnitComponent),
        typeof(World.HeroStats.UnitLvComponent),
        typeof(World.HeroStats.UnitLvValuesComponent),
        typeof(World.HeroStats.UnitValuesComponent),
        typeof(World.IdleStack.BuyCountComponent),
        typeof(World.IdleStack.DiamondNumComponent),
        typeof(World.IdleStack.FreeCountComponent),
        typeof(World.IdleStack.HeroExpComponent),
        typeof(World.IdleStack.IdleRewardTimeComponent),
        typeof(World.IdleStack.LastMarqueeTimeComponent),
        typeof(World.IdleStack.LastStackTimeComponent),
        typeof(World.IdleStack.MarqueeQueueComponent),
        typeof(World.IdleStack.QuickHeroExpComponent),
        typeof(World.IdleStack.QuickValuComponent),
        typeof(World.IdleStack.StackCountComponent),
        typeof(World.IdleStack.StackSecondsComponent),
        typeof(World.IdleStack.ValuComponent),
        typeof(World.Incident.AddComponent),
        typeof(World.Incident.IDComponent),
        typeof(World.Incident.RecordComponent),
        typeof(World.InfiDgn.AbyssBuffComponent),
        typeof(World.InfiDgn.AbyssComponent),
        typeof(World.Inven.ItemCountComponent),
        typeof(World.Inven.ItemForInvenComponent),
        typeof(World.Inven.ItemIDComponent),
        typeof(World.LastAddDateComponent),
        typeof(World.Learn.Guide.FinishedComponent),
        typeof(World.Learn.Guide.IDComponent),
        typeof(World.Learn.Guide.StepIDsComponent),
        typeof(World.Listener.UI),
        typeof(World.Listener.VaultCurrency),
        typeof(World.MainDungeon.ZoneComponent),
        typeof(World.Market.PrdGuidComponent),
        typeof(World.Market.PrdInstComponent),
        typeof(World.Market.SetIDComponent),
        typeof(World.Market.SetOpenIDComponent),
        typeof(World.Message.GUIDComponent),
        typeof(World.Message.ValueComponent),
        typeof(World.MsgMgr.MsgIDComponent),
        typeof(World.MsgMgr.MsgStateComponent),
        typeof(World.Nightmare.NightmareComponent),
        typeof(World.Office.Search.MainIDComponent),
        typeof(World.Office.Search.SlotComponent),
        typeof(World.Party.DefaultModifiedComponent),
        typeof(World.Party.EnemyComponent),
        typeof(World.Party.IDComponent),
        typeof(World.Party.InitStateComponent),
        typeof(World.Party.RelicRegionSetAvailHashComponent),
        typeof(World.Party.UnitEidsComponent),
        typeof(World.PassiveEffect.DataComponent),
        typeof(World.PassiveEffect.EmbassyEffectKeyComponent),
        typeof(World.PassiveEffect.GearBasicStatComponent),
        typeof(World.PassiveEffect.InstComponent),
        typeof(World.PassiveEffect.OpenedLvComponent),
        typeof(World.PassiveEffect.PartyInfoComponent),
        typeof(World.PassiveEffect.StatIndexComponent),
        typeof(World.Proxy.EarnValuComponent),
        typeof(World.Proxy.ServerResp),
        typeof(World.Proxy.UnitRemovedFromParty),
        typeof(World.Proxy.UpdateAccountPowerComponent),
        typeof(World.Proxy.UpdateUIStatComponent),
        typeof(World.Proxy.UpdateUserNightmareBuffComponent),
        typeof(World.Quest.InstsComponent),
        typeof(World.Rac.CountsComponent),
        typeof(World.Rac.CurrentPlayingIDComponent),
        typeof(World.Rac.IDComponent),
        typeof(World.Rank.OrderTableIDComponent),
        typeof(World.Rank.TopOrderComponent),
        typeof(World.RankReward.OrderTakenComponent),
        typeof(World.Relic.EffectIDsComponent),
        typeof(World.Relic.EnemyDisplayedGuidsComponent),
        typeof(World.Relic.GuidComponent),
        typeof(World.Relic.MCItemIDComponent),
        typeof(World.Relic.OfferBoughtComponent),
        typeof(World.Relic.OfferIndexComponent),
        typeof(World.Relic.OfferRefreshTimeComponent),
        typeof(World.Relic.UserSetEffectComponent),
        typeof(World.RelicHelperServiceComponent),
        typeof(World.Shop.CRMComponent),
        typeof(World.Shop.CRMIDComponent),
        typeof(World.Shop.CustomValuComponent),
        typeof(World.Shop.DisplayComponent),
        typeof(World.Shop.DisplayIDComponent),
        typeof(World.Shop.PassComponent),
        typeof(World.Shop.PassIndexComponent),
        typeof(World.Shop.PassReqComponent),
        typeof(World.Shop.ShopPrdComponent),
        typeof(World.Shop.ShopPrdIDComponent),
        typeof(World.Shop.SubscrComponent),
        typeof(World.Shop.SubscrIDComponent),
        typeof(World.Social.ArenaLoopRecordComponent),
        typeof(World.Social.PartySubIDComponent),
        typeof(World.Social.PlayerInfoComponent),
        typeof(World.Social.PlayerInfoUpdateTimeComponent),
        typeof(World.Social.PlGaUIDComponent),
        typeof(World.StoryBook.IDComponent),
        typeof(World.StoryBook.StartValComponent),
        typeof(World.StoryBook.StateComponent),
        typeof(World.Test.PowerLimitOffComponent),
        typeof(World.UIStat.ADAmpComponent),
        typeof(World.UIStat.ADComponent),
        typeof(World.UIStat.ADDefComponent),
        typeof(World.UIStat.ADDmgReduceComponent),
        typeof(World.UIStat.ADDodComponent),
        typeof(World.UIStat.ADHitComponent),
        typeof(World.UIStat.ADIgnoreDefComponent),
        typeof(World.UIStat.ADPeneComponent),
        typeof(World.UIStat.ADResComponent),
        typeof(World.UIStat.APAmpComponent),
        typeof(World.UIStat.APComponent),
        typeof(World.UIStat.APDefComponent),
        typeof(World.UIStat.APDmgReduceComponent),
        typeof(World.UIStat.APDodComponent),
        typeof(World.UIStat.APHitComponent),
        typeof(World.UIStat.APIgnoreDefComponent),
        typeof(World.UIStat.APPeneComponent),
        typeof(World.UIStat.APResComponent),
        typeof(World.UIStat.AtkDelayComponent),
        typeof(World.UIStat.AtkRangeComponent),
        typeof(World.UIStat.CooltimeComponent),
        typeof(World.UIStat.CriDmg_PComponent),
        typeof(World.UIStat.CriDmgComponent),
        typeof(World.UIStat.CridResComponent),
        typeof(World.UIStat.CriRateComponent),
        typeof(World.UIStat.HealIncComponent),
        typeof(World.UIStat.HPComponent),
        typeof(World.UIStat.HPRestoreComponent),
        typeof(World.UIStat.InfoComponent),
        typeof(World.UIStat.MoveSpeedComponent),
        typeof(World.UIStat.TotalAmpComponent),
        typeof(World.UIStat.TotalAtkComponent),
        typeof(World.UIStat.TotalDefComponent),
        typeof(World.UIStat.TotalDmgReduceComponent),
        typeof(World.UIStat.TotalDodComponent),
        typeof(World.UIStat.TotalHitComponent),
        typeof(World.UIStat.TotalIgnoreDefComponent),
        typeof(World.UIStat.TotalPeneComponent),
        typeof(World.UIStat.TotalResComponent),
        typeof(World.UIStat.UpdatePartyInfoComponent),
        typeof(World.Unit.ActiveSkillCurrentIDComponent),
        typeof(World.Unit.AscendAvailComponent),
        typeof(World.Unit.BodyLevelComponent),
        typeof(World.Unit.DefaultPowerBaseUnits),
        typeof(World.Unit.DefaultPowerComponent),
        typeof(World.Unit.DefaultPowerUpdateDirtyComponent),
        typeof(World.Unit.FollowLevelComponent),
        typeof(World.Unit.GearPartGABetterAvailComponent),
        typeof(World.Unit.GearPartGAComponent),
        typeof(World.Unit.GearPartGBBetterAvailComponent),
        typeof(World.Unit.GearPartGBComponent),
        typeof(World.Unit.GearPartGCBetterAvailComponent),
        typeof(World.Unit.GearPartGCComponent),
        typeof(World.Unit.GuidComponent),
        typeof(World.Unit.OldLevelComponent),
        typeof(World.Unit.RarityOverrideComponent),
        typeof(World.Unit.StageGearOverrideComponent),
        typeof(World.Unit.StageStatRateComponent),
        typeof(World.Unit.TestBattleActiveSkillForbiddenComponent),
        typeof(World.Unit.TestBattleMoveForbiddenComponent),
        typeof(World.Unit.TestBattleNormalAtkForbiddenComponent),
        typeof(World.Unit.UIStatRefComponent),
        typeof(World.Unit.UpperPassiveSkillLevelComponent),
        typeof(World.Unit.UpperPassiveSkillLevelUpAvailComponent),
        typeof(World.UnitComponent),
        typeof(World.UnitHelperServiceComponent),
        typeof(World.UnitMapComponent),
        typeof(World.UnitMapIdComponent),
        typeof(World.UnitWillBeDestroyedComponent),
        typeof(World.User.AccountInfoComponent),
        typeof(World.User.ArenaBattleCountComponent),
        typeof(World.User.ChatChannerNoComponent),
        typeof(World.User.ConfigBoolValueComponent),
        typeof(World.User.ConfigForDayComponent),
        typeof(World.User.ConfigIntValueComponent),
        typeof(World.User.ConfigKeyComponent),
        typeof(World.User.ConfigStringValueComponent),
        typeof(World.User.CreatePlayerTime),
        typeof(World.User.GameUserIDComponent),
        typeof(World.User.GreetingComponent),
        typeof(World.User.NickChangeCountComponent),
        typeof(World.User.NickNameComponent),
        typeof(World.User.PortraitComponent),
        typeof(World.User.SelfComponent),
        typeof(World.UserOwnedComponent),
        typeof(World.VaultCrnTypeComponent),
        typeof(World.VaultUnitForERPsComponent),
        typeof(World.VaultValueComponent),
        typeof(World.WorldInstServiceComponent),
        typeof(World.WS.PlayCountComponent),
        typeof(World.WS.PlayKeyComponent),
        typeof(WorldAchieveAsmtStateListenerComponent),
        typeof(WorldAchieveLastRewardNoListenerComponent),
        typeof(WorldAnyAccountPowerListenerComponent),
        typeof(WorldAnyActivityCountListenerComponent),
        typeof(WorldAnyBattleStatusChangedEventListenerComponent),
        typeof(WorldAnyBattleUnitActiveSkillUsedListenerComponent),
        typeof(WorldAnyNightmareAnyNightmareListenerComponent),
        typeof(WorldAnyUnitMapIdListenerComponent),
        typeof(WorldAnyUnitWillBeDestroyedListenerComponent),
        typeof(WorldAnyVaultUnitForERPsListenerComponent),
        typeof(WorldAnyVaultValueListenerComponent),
        typeof(WorldArenaLastMatchTimeListenerComponent),
        typeof(WorldArmoryAnyColdGearIDListenerComponent),
        typeof(WorldArmoryColdGearCountListenerComponent),
        typeof(WorldBadgeAnyAlertOnListenerComponent),
        typeof(WorldBadgeAnyContDeferListenerComponent),
        typeof(WorldBadgeAnyContDirtyListenerComponent),
        typeof(WorldBadgeAnyContNumListenerComponent),
        typeof(WorldChatAnyGuidListenerComponent),
        typeof(WorldColBookAnyUnitOpenRewardListenerComponent),
        typeof(WorldConfLockedListenerComponent),
        typeof(WorldConfNewAddedListenerComponent),
        typeof(WorldConsumableAnyValueUpdatedListenerComponent),
        typeof(WorldContOpenAnyAsmtMisCntListenerComponent),
        typeof(WorldContOpenAnyPlayCountListenerComponent),
        typeof(WorldContOpenAnyQuestPointListenerComponent),
        typeof(WorldContOpenAnyQuestTabListenerComponent),
        typeof(WorldContOpenAsmtCountListenerComponent),
        typeof(WorldContOpenAsmtStateListenerComponent),
        typeof(WorldDepotAnyColdRelicCountListenerComponent),
        typeof(WorldDepotAnyColdRelicIDListenerComponent),
        typeof(WorldDepotColdRelicCountListenerComponent),
        typeof(WorldDestroyedListenerComponent),
        typeof(WorldEmbassyRegionGrowthListenerComponent),
        typeof(WorldEmbassyRegionLvSyncListenerComponent),
        typeof(WorldEmbassySkillLevelListenerComponent),
        typeof(WorldEntryBattleAnyStatusListenerComponent),
        typeof(WorldEventAnyCloseLoadingWindowListenerComponent),
        typeof(WorldEventAnyFadeListenerComponent),
        typeof(WorldEventAnyOpenLoadingWindowListenerComponent),
        typeof(WorldEventMgrAnyConnTimeEventListenerComponent),
        typeof(WorldEventMgrAnyConnTimeEventTodayListenerComponent),
        typeof(WorldEventMgrAnyDailyEventEventIDListenerComponent),
        typeof(WorldEventMgrAnyDailyEventListenerComponent),
        typeof(WorldEventMgrAnyDailyEventTodayListenerComponent),
        typeof(WorldEventMgrAnyEventAchieveAsmtFinishedListenerComponent),
        typeof(WorldEventMgrAnyEventAchieveAsmtIDListenerComponent),
        typeof(WorldEventMgrAnyEventBoardEventIDListenerComponent),
        typeof(WorldEventMgrAnyEventBoardListenerComponent),
        typeof(WorldEventMgrAnyEventBoardTodayListenerComponent),
        typeof(WorldEventMgrAnyIAREventEventIDListenerComponent),
        typeof(WorldEventMgrAnyIAREventListenerComponent),
        typeof(WorldEventMgrAnyIAREventTodayListenerComponent),
        typeof(WorldEventMgrAnyLoginEventListenerComponent),
        typeof(WorldEventMgrAnyLoginEventTodayListenerComponent),
        typeof(WorldFriendFriendListenerComponent),
        typeof(WorldGachaAnyPickupListenerComponent),
        typeof(WorldGachaAnyRegionOpenListenerComponent),
        typeof(WorldGDUnitListenerComponent),
        typeof(WorldGearAnyGuidListenerComponent),
        typeof(WorldGearAnyMCItemIDListenerComponent),
        typeof(WorldGearAnyUpgradeListenerComponent),
        typeof(WorldGearMCItemIDListenerComponent),
        typeof(WorldGearPointListenerComponent),
        typeof(WorldGearUpgradeListenerComponent),
        typeof(WorldHeroAnySlotExpandCountListenerComponent),
        typeof(WorldHeroAnyStateBoolValueListenerComponent),
        typeof(WorldHeroAnyStateIntValueListenerComponent),
        typeof(WorldHeroBuffAnySpeedModeListenerComponent),
        typeof(WorldHeroGrowthAnyExpListenerComponent),
        typeof(WorldHeroGrowthAnyExpStackedListenerComponent),
        typeof(WorldHeroGrowthAnyLevelListenerComponent),
        typeof(WorldHeroGrowthAnyUILevelListenerComponent),
        typeof(WorldHeroRecordAnyConnDayCountListenerComponent),
        typeof(WorldHeroRecordAnyConnTimeListenerComponent),
        typeof(WorldHeroShopAnyAbyssWorldTakenListenerComponent),
        typeof(WorldHeroShopAnyAbyssWorldUnlockListenerComponent),
        typeof(WorldHeroShopAnyInAppCentListenerComponent),
        typeof(WorldHeroShopAnyInAppCountListenerComponent),
        typeof(WorldHeroShopAnyInAppMailCountListenerComponent),
        typeof(WorldHeroShopAnySpeWorldTakenListenerComponent),
        typeof(WorldHeroShopAnySpeWorldUnlockListenerComponent),
        typeof(WorldHeroShopAnyVipLevelListenerComponent),
        typeof(WorldHeroShopAnyVipPointListenerComponent),
        typeof(WorldIdleStackAnyBuyCountListenerComponent),
        typeof(WorldIdleStackAnyDiamondNumListenerComponent),
        typeof(WorldIdleStackAnyFreeCountListenerComponent),
        typeof(WorldIdleStackAnyHeroExpListenerComponent),
        typeof(WorldIdleStackAnyIdleRewardTimeListenerComponent),
        typeof(WorldIdleStackAnyLastMarqueeTimeListenerComponent),
        typeof(WorldIdleStackAnyLastStackTimeListenerComponent),
        typeof(WorldIdleStackAnyMarqueeQueueListenerComponent),
        typeof(WorldIdleStackAnyQuickHeroExpListenerComponent),
        typeof(WorldIdleStackAnyStackCountListenerComponent),
        typeof(WorldIdleStackAnyStackSecondsListenerComponent),
        typeof(WorldIncidentAnyAddListenerComponent),
        typeof(WorldIncidentAnyIDListenerComponent),
        typeof(WorldIncidentAnyRecordListenerComponent),
        typeof(WorldInfiDgnAnyAbyssBuffListenerComponent),
        typeof(WorldInfiDgnAnyAbyssListenerComponent),
        typeof(WorldInvenAnyItemCountListenerComponent),
        typeof(WorldInvenAnyItemForInvenListenerComponent),
        typeof(WorldInvenAnyItemIDListenerComponent),
        typeof(WorldListenerAnyVaultCurrencyListenerComponent),
        typeof(WorldMainDungeonAnyZoneListenerComponent),
        typeof(WorldMarketPrdInstListenerComponent),
        typeof(WorldOfficeSearchSlotListenerComponent),
        typeof(WorldPartyAnyInitStateListenerComponent),
        typeof(WorldPartyUnitEidsListenerComponent),
        typeof(WorldPassiveEffectAnyInstListenerComponent),
        typeof(WorldProxyAnyEarnValuListenerComponent),
        typeof(WorldProxyAnyServerRespListenerComponent),
        typeof(WorldQuestAnyInstsListenerComponent),
        typeof(WorldRacAnyCountsListenerComponent),
        typeof(WorldRacAnyIDListenerComponent),
        typeof(WorldRankAnyTopOrderListenerComponent),
        typeof(WorldRankTopOrderListenerComponent),
        typeof(WorldRelicAnyGuidListenerComponent),
        typeof(WorldRelicAnyOfferBoughtListenerComponent),
        typeof(WorldRelicAnyUserSetEffectListenerComponent),
        typeof(WorldRelicMCItemIDListenerComponent),
        typeof(WorldShopAnyCRMListenerComponent),
        typeof(WorldShopAnyDisplayListenerComponent),
        typeof(WorldShopAnyPassListenerComponent),
        typeof(WorldShopAnyPassReqListenerComponent),
        typeof(WorldShopAnyShopPrdListenerComponent),
        typeof(WorldShopAnySubscrListenerComponent),
        typeof(WorldSocialAnyPlayerInfoListenerComponent),
        typeof(WorldSocialPlayerInfoListenerComponent),
        typeof(WorldStoryBookStateListenerComponent),
        typeof(WorldUIStatADAmpListenerComponent),
        typeof(WorldUIStatADDefListenerComponent),
        typeof(WorldUIStatADDmgReduceListenerComponent),
        typeof(WorldUIStatADDodListenerComponent),
        typeof(WorldUIStatADHitListenerComponent),
        typeof(WorldUIStatADIgnoreDefListenerComponent),
        typeof(WorldUIStatADListenerComponent),
        typeof(WorldUIStatADPeneListenerComponent),
        typeof(WorldUIStatADResListenerComponent),
        typeof(WorldUIStatAPAmpListenerComponent),
        typeof(WorldUIStatAPDefListenerComponent),
        typeof(WorldUIStatAPDmgReduceListenerComponent),
        typeof(WorldUIStatAPDodListenerComponent),
        typeof(WorldUIStatAPHitListenerComponent),
        typeof(WorldUIStatAPIgnoreDefListenerComponent),
        typeof(WorldUIStatAPListenerComponent),
        typeof(WorldUIStatAPPeneListenerComponent),
        typeof(WorldUIStatAPResListenerComponent),
        typeof(WorldUIStatAtkDelayListenerComponent),
        typeof(WorldUIStatAtkRangeListenerComponent),
        typeof(WorldUIStatCooltimeListenerComponent),
        typeof(WorldUIStatCriDmg_PListenerComponent),
        typeof(WorldUIStatCriDmgListenerComponent),
        typeof(WorldUIStatCridResListenerComponent),
        typeof(WorldUIStatCriRateListenerComponent),
        typeof(WorldUIStatHealIncListenerComponent),
        typeof(WorldUIStatHPListenerComponent),
        typeof(WorldUIStatHPRestoreListenerComponent),
        typeof(WorldUIStatMoveSpeedListenerComponent),
        typeof(WorldUIStatTotalAmpListenerComponent),
        typeof(WorldUIStatTotalAtkListenerComponent),
        typeof(WorldUIStatTotalDefListenerComponent),
        typeof(WorldUIStatTotalDmgReduceListenerComponent),
        typeof(WorldUIStatTotalDodListenerComponent),
        typeof(WorldUIStatTotalHitListenerComponent),
        typeof(WorldUIStatTotalIgnoreDefListenerComponent),
        typeof(WorldUIStatTotalPeneListenerComponent),
        typeof(WorldUIStatTotalResListenerComponent),
        typeof(WorldUnitAnyAscendAvailListenerComponent),
        typeof(WorldUnitAnyGuidListenerComponent),
        typeof(WorldUnitAscendAvailListenerComponent),
        typeof(WorldUnitFollowLevelListenerComponent),
        typeof(WorldUnitGearPartGABetterAvailListenerComponent),
        typeof(WorldUnitGearPartGAListenerComponent),
        typeof(WorldUnitGearPartGBBetterAvailListenerComponent),
        typeof(WorldUnitGearPartGBListenerComponent),
        typeof(WorldUnitGearPartGCBetterAvailListenerComponent),
        typeof(WorldUnitGearPartGCListenerComponent),
        typeof(WorldUnitUpperPassiveSkillLevelListenerComponent),
        typeof(WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent),
        typeof(WorldUserAnyChatChannerNoListenerComponent),
        typeof(WorldUserAnyConfigBoolValueListenerComponent),
        typeof(WorldUserAnyConfigForDayListenerComponent),
        typeof(WorldUserAnyConfigIntValueListenerComponent),
        typeof(WorldUserAnyConfigStringValueListenerComponent),
        typeof(WorldUserAnyGreetingListenerComponent),
        typeof(WorldUserAnyNickChangeCountListenerComponent),
        typeof(WorldUserAnyNickNameListenerComponent),
        typeof(WorldUserAnyPortraitListenerComponent),
        typeof(WorldWSAnyPlayCountListenerComponent)
    };
}
