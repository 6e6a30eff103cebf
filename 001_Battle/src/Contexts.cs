/*
 * Keeps one shared Contexts object that owns every Entitas context of the game. The fixed contexts
 * are input, meta, start, village and world, and there is one battle context and one
 * battle-manager context for each name in GameConsts.BattleNameConst.BattleNames. Every static
 * accessor goes through the lazily created sharedInstance, so the first touch of any of them
 * builds all the contexts and then runs the [PostConstructor] methods found by reflection.
 * InitializeEntityIndices is one of those methods; it registers entity indices under the string
 * constants, and other code later fetches them by name to find entities by a component field.
 * Reset and allContexts treat the battle dictionaries' contexts the same as the fixed ones, and
 * GetConstant and GetConstValu read typed settings from the game data service held on the meta
 * context.
 */
using System.Collections.Generic;
using System.Linq;
using Battle;
using Entitas;
using System;
using System.Reflection;
using GameEnums;
using Entitas.CodeGeneration.Attributes;
using Battle.ActiveSkill;
using Battle.Deck;
using Battle.Unit.CARMELITA;
using Battle.Unit.D9;
using Battle.Unit;
using Battle.Unit.PassiveEffect;
using Battle.Unit.Status;
using Battle.Statistics;
using CodeStage.AntiCheat.ObscuredTypes;
using Start;
using Start.ContOpen;
using Village;
using World;
using World.ColBook;
using World.Hero;
using World.Social;
using World.Embassy;
using World.HeroStats;
using World.Proxy;
using World.Rac;
using World.PassiveEffect;
using World.Rank;
using World.EventMgr;
using World.Message;
using World.Gear;
using World.Achieve;
using World.WS;
using World.Chat;
using World.Friend;
using World.Inven;
using World.Relic;
using World.Badge;
using World.Learn;
using World.Learn.Guide;
using World.Armory;
using World.Depot;
using World.Shop;
using World.Market;
using World.StoryBook;
using World.Quest;
using World.Office;
using World.Party;
using Battle.Unit.DOPE;
using Battle.Event;
using UnityEngine;
using GameData;
using World.Office.Search;
using static GameData.JsonObject.ConstantEx;
/// <summary>
/// Implements Entitas.IContexts so code that works on the interface can walk allContexts. Each new
/// Contexts builds a fresh set of contexts and indices, but the static accessors only ever see the
/// object stored in sharedInstance.
/// </summary>
public class Contexts : Entitas.IContexts {
    /// <summary>
    /// Backing field for sharedInstance. It stays null until sharedInstance is first read or
    /// explicitly assigned, and it is set only after the constructor has fully returned.
    /// </summary>
    static Contexts _sharedInstance;

    /// <summary>
    /// Each static shortcut dereferences sharedInstance. Reading any of them before setup therefore
    /// forces construction of the whole Contexts, including every battle context and all entity
    /// indices.
    /// </summary>
    public static MetaContext Meta { get { return sharedInstance.meta; } }
    public static InputContext Input { get { return sharedInstance.input; } }
    public static StartContext Start { get { return sharedInstance.start; } }
    public static WorldContext World { get { return sharedInstance.world; } }
    /// <summary>
    /// Account and FuncService are both aliases of the world context, not separate contexts.
    /// Entities reached through any of World, Account or FuncService live in the same world context
    /// and share its indices.
    /// </summary>
    public static WorldContext Account { get { return sharedInstance.world; } }
    public static WorldContext FuncService { get { return sharedInstance.world; } }
    public static VillageContext Village { get { return sharedInstance.village; } }

    /// <summary>
    /// Keyed by battle name and filled in the constructor with one BattleContext per name. The key
    /// set matches BattleNames unless code elsewhere adds or replaces entries in this public field.
    /// </summary>
    public Dictionary<string, BattleContext> battles;
    /// <summary>
    /// Returns null, not an exception, for a name with no context, for example a name outside
    /// BattleNames. Callers must null-check the result before using it.
    /// </summary>
    public static BattleContext Battle(string battleName)
    {
        if (sharedInstance.battles.ContainsKey(battleName))
        {
            return sharedInstance.battles[battleName];
        }
        return null;
    }

    /// <summary>
    /// Built from the same name list as battles, so each battle name gets both a BattleContext and
    /// a BattleManagerContext under the same key.
    /// </summary>
    public Dictionary<string, BattleManagerContext> battleManagers;
    /// <summary>
    /// Uses the same lookup rule as Battle: a name that is not a key yields null.
    /// </summary>
    public static BattleManagerContext BattleManager(string battleName)
    {
        if (sharedInstance.battleManagers.ContainsKey(battleName)) { 
            return sharedInstance.battleManagers[battleName];
        }
        return null;
    }

    /// <summary>
    /// Fetches the time service from the meta context's unique component on every read. That
    /// component must be present on meta before any code reads DeltaTime.
    /// </summary>
    public static float DeltaTime { get { return sharedInstance.meta.metaTimeService.instance.GetDeltaTime(); } }
    /// <summary>
    /// Each of these service properties returns the instance held by a unique component of world or
    /// meta, fetched again on every read. If the component is replaced, every later read returns
    /// the new instance.
    /// </summary>
    public static World.IWorldInstService WorldInstService { get { return sharedInstance.world.worldWorldInstService.instance; } }
    public static World.UnitHelperService WorldUnitHelperService { get { return sharedInstance.world.worldUnitHelperService.instance; } }
    public static World.IRelicHelperService  WorldRelicHelperService { get { return sharedInstance.world.worldRelicHelperService.instance; } }
    public static Meta.GameDataService GameData { get { return sharedInstance.meta.metaGameDataService.instance; } }
    /// <summary>
    /// The has-check comes first and &amp;&amp; short-circuits, so GameData and its IsInitialized
    /// are evaluated only when the service component exists. This lets the property act as a guard
    /// before GameData itself is touched.
    /// </summary>
    public static bool IsGameDataReady { get { return sharedInstance.meta.hasMetaGameDataService && GameData.IsInitialized; } }
    /// <summary>
    /// Looks the key up as a Constant record and converts it with ConstantEx.GetValue&lt;T&gt;. A
    /// missing key quietly returns default(T), for example 0 for int, false for bool or null for
    /// string. Callers therefore cannot tell a missing key from a stored value that equals that
    /// default.
    /// </summary>
    public static T GetConstant<T>(string key)
	{
        var constant = GameData.Get<GameData.JsonObject.Constant>(key);
        if(constant == null)
		{
            return default;
		}
        // In this expression the bare name GameData would bind to this class's static GameData
        // property, so global:: is needed to reach the GameData namespace and its ConstantEx
        // helper.
        return global::GameData.JsonObject.ConstantEx.GetValue<T>(constant);
	}
    /// <summary>
    /// Unlike GetConstant, a missing key throws FFException with the key in the message rather than
    /// returning a default. A caller that catches nothing stops at the first absent ConstValu key.
    /// </summary>
    public static FF.Types.Valu.ValuObj GetConstValu(string key)
    {
        var constValu = GameData.Get<GameData.JsonObject.ConstValu>(key);
        if(constValu == null)
		{
            throw new FFException("ConstValu."+key+" not found. This should be validated in DataManager (ValidateConstValu)");
        }
        return constValu.valuObj;
    }

    /// <summary>
    /// Creation is lazy: the first read builds the Contexts and stores it. The setter can swap in
    /// another instance, or null, after which the next read builds a fresh one. References that
    /// callers cached earlier keep pointing at the old contexts.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    /// <summary>
    /// Indices registered by InitializeEntityIndices belong to the context objects built in the
    /// constructor. A context assigned to one of these properties later carries none of those
    /// indices unless they are registered on it again.
    /// </summary>
    public InputContext input { get; set; }
    public MetaContext meta { get; set; }
    public StartContext start { get; set; }
    public VillageContext village { get; set; }
    public WorldContext world { get; set; }

    /// <summary>
    /// Each constant is the name under which InitializeEntityIndices registers one entity index,
    /// and lookups pass the same string to GetEntityIndex. A name needs to be unique only within
    /// one context, because every context keeps its own index table.
    /// </summary>
    public const string BattleActiveSkillAura = "BattleActiveSkillAura";
public const string BattleActiveSkillBuffDebuffInst = "BattleActiveSkillBuffDebuffInst";
public const string BattleActiveSkillDmgAcc = "BattleActiveSkillDmgAcc";
public const string BattleActiveSkillDmgImmune = "BattleActiveSkillDmgImmune";
public const string BattleActiveSkillDmgRestore = "BattleActiveSkillDmgRestore";
public const string BattleActiveSkillDotDamage = "BattleActiveSkillDotDamage";
public const string BattleActiveSkillDotHeal = "BattleActiveSkillDotHeal";
public const string BattleActiveSkillDotRemoveBleed = "BattleActiveSkillDotRemoveBleed";
public const string BattleActiveSkillDotRemoveBuff = "BattleActiveSkillDotRemoveBuff";
public const string BattleActiveSkillDotRemoveBurn = "BattleActiveSkillDotRemoveBurn";
public const string BattleActiveSkillDotRemoveDebuff = "BattleActiveSkillDotRemoveDebuff";
public const string BattleActiveSkillDotRemovePoison = "BattleActiveSkillDotRemovePoison";
public const string BattleActiveSkillTriggered = "BattleActiveSkillTriggered";
public const string BattleAttackerInfo = "BattleAttackerInfo";
public const string BattleAttackGroup = "BattleAttackGroup";
public const string BattleAttackGroupEid = "BattleAttackGroupEid";
public const string BattleAuraEid = "BattleAuraEid";
public const string BattleDeckUnit = "BattleDeckUnit";
public const string BattleOwnerUnitEID = "BattleOwnerUnitEID";
public const string BattleParentUnitDOPEEid = "BattleParentUnitDOPEEid";
public const string BattlePeneAttackAttachedUnitEid = "BattlePeneAttackAttachedUnitEid";
public const string BattleProtectorInst = "BattleProtectorInst";
public const string BattleShieldInst = "BattleShieldInst";
public const string BattleStatisticsUnitID = "BattleStatisticsUnitID";
public const string BattleSubUnitDOPEEid = "BattleSubUnitDOPEEid";
public const string BattleTeam = "BattleTeam";
public const string BattleUnitCARMELITAGangEffect = "BattleUnitCARMELITAGangEffect";
/// <summary>
/// These two names index the same D9 ReturnPosition component by two different fields, one
/// non-unique and one primary.
/// </summary>
public const string BattleUnitD9ReturnPositionD9UnitEid = "BattleUnitD9ReturnPositionD9UnitEid";
public const string BattleUnitD9ReturnPositionOwnerUnitEid = "BattleUnitD9ReturnPositionOwnerUnitEid";
public const string BattleUnitIncidentDefGroupIndex = "BattleUnitIncidentDefGroupIndex";
public const string BattleUnitPassiveEffectActiveType = "BattleUnitPassiveEffectActiveType";
public const string BattleUnitPassiveEffectOwnerEid = "BattleUnitPassiveEffectOwnerEid";
public const string BattleUnitPassiveEffectOwnerPartyTeam = "BattleUnitPassiveEffectOwnerPartyTeam";
public const string BattleUnitPassiveEffectOwnerWorldEid = "BattleUnitPassiveEffectOwnerWorldEid";
public const string BattleUnitPassiveEffectTrigger = "BattleUnitPassiveEffectTrigger";
public const string BattleUnitSpawnGroupIndex = "BattleUnitSpawnGroupIndex";
public const string BattleUnitStatusOwnerEid = "BattleUnitStatusOwnerEid";
public const string BattleUnitStatusTaunt = "BattleUnitStatusTaunt";
public const string BattleUnitWorldEid = "BattleUnitWorldEid";
/// <summary>
/// Id is registered separately in meta, world and every battle context. Each registration lives in
/// its own context, so the reused name does not collide.
/// </summary>
public const string Id = "Id";
public const string StartAccConnect = "StartAccConnect";
public const string StartContOpenFeatInstKey = "StartContOpenFeatInstKey";
public const string VillageUnit = "VillageUnit";
public const string WorldAchieveGroupID = "WorldAchieveGroupID";
public const string WorldActivityKey = "WorldActivityKey";
public const string WorldArmoryColdGearID = "WorldArmoryColdGearID";
public const string WorldBadgeTargetID = "WorldBadgeTargetID";
public const string WorldChatGuid = "WorldChatGuid";
public const string WorldColBookUnitOpenReward = "WorldColBookUnitOpenReward";
public const string WorldContOpenOpenID = "WorldContOpenOpenID";
public const string WorldContOpenQuestTab = "WorldContOpenQuestTab";
public const string WorldDepotColdRelicID = "WorldDepotColdRelicID";
public const string WorldEmbassyRegionRegionID = "WorldEmbassyRegionRegionID";
public const string WorldEmbassySkillKey = "WorldEmbassySkillKey";
public const string WorldEventMgrConnTimeEventEventID = "WorldEventMgrConnTimeEventEventID";
public const string WorldEventMgrDailyEventEventID = "WorldEventMgrDailyEventEventID";
public const string WorldEventMgrEventAchieveAsmtID = "WorldEventMgrEventAchieveAsmtID";
public const string WorldEventMgrEventBoardEventID = "WorldEventMgrEventBoardEventID";
public const string WorldEventMgrIAREventEventID = "WorldEventMgrIAREventEventID";
public const string WorldEventMgrLoginEventEventID = "WorldEventMgrLoginEventEventID";
public const string WorldFriendUIDKey = "WorldFriendUIDKey";
public const string WorldGearGuid = "WorldGearGuid";
public const string WorldHeroHighKey = "WorldHeroHighKey";
public const string WorldHeroSlotExpandSlotLimitID = "WorldHeroSlotExpandSlotLimitID";
public const string WorldHeroStateBoolKey = "WorldHeroStateBoolKey";
public const string WorldHeroStateIntKey = "WorldHeroStateIntKey";
public const string WorldHeroStatsFacFam = "WorldHeroStatsFacFam";
public const string WorldHeroStatsFaction = "WorldHeroStatsFaction";
public const string WorldHeroStatsFamGr = "WorldHeroStatsFamGr";
public const string WorldHeroStatsFamGrFac = "WorldHeroStatsFamGrFac";
public const string WorldHeroStatsFamily = "WorldHeroStatsFamily";
public const string WorldHeroStatsFamSet = "WorldHeroStatsFamSet";
public const string WorldHeroStatsGrade = "WorldHeroStatsGrade";
public const string WorldHeroStatsGradeSet = "WorldHeroStatsGradeSet";
public const string WorldHeroStatsItemCat = "WorldHeroStatsItemCat";
public const string WorldHeroStatsRegion = "WorldHeroStatsRegion";
public const string WorldHeroStatsRegionFam = "WorldHeroStatsRegionFam";
public const string WorldHeroStatsRegionGr = "WorldHeroStatsRegionGr";
public const string WorldHeroStatsRelic = "WorldHeroStatsRelic";
public const string WorldHeroStatsSpecialty = "WorldHeroStatsSpecialty";
public const string WorldHeroStatsUnit = "WorldHeroStatsUnit";
public const string WorldHeroStatsUnitLv = "WorldHeroStatsUnitLv";
public const string WorldIncidentID = "WorldIncidentID";
public const string WorldInvenItemID = "WorldInvenItemID";
public const string WorldLearnGuideID = "WorldLearnGuideID";
public const string WorldMarketPrdGuid = "WorldMarketPrdGuid";
public const string WorldMarketSetID = "WorldMarketSetID";
public const string WorldMessageGUID = "WorldMessageGUID";
public const string WorldMsgMgrMsgID = "WorldMsgMgrMsgID";
public const string WorldOfficeSearchMainID = "WorldOfficeSearchMainID";
public const string WorldPartyID = "WorldPartyID";
/// <summary>
/// The three WorldPassiveEffectInst names are three indices over the one Inst component group. The
/// two PartyInfo names likewise share the PartyInfo group.
/// </summary>
public const string WorldPassiveEffectData = "WorldPassiveEffectData";
public const string WorldPassiveEffectEmbassyEffectKey = "WorldPassiveEffectEmbassyEffectKey";
public const string WorldPassiveEffectInstParentType = "WorldPassiveEffectInstParentType";
public const string WorldPassiveEffectInstParentID = "WorldPassiveEffectInstParentID";
public const string WorldPassiveEffectInstOwnerEid = "WorldPassiveEffectInstOwnerEid";
public const string WorldPassiveEffectPartyInfoPartyID = "WorldPassiveEffectPartyInfoPartyID";
public const string WorldPassiveEffectPartyInfoPartyOwnerEid = "WorldPassiveEffectPartyInfoPartyOwnerEid";
public const string WorldPassiveEffectStatIndex = "WorldPassiveEffectStatIndex";
public const string WorldProxyUpdateUIStat = "WorldProxyUpdateUIStat";
public const string WorldRacID = "WorldRacID";
public const string WorldRankOrderTableID = "WorldRankOrderTableID";
public const string WorldRelicGuid = "WorldRelicGuid";
public const string WorldRelicOfferIndex = "WorldRelicOfferIndex";
public const string WorldShopCRMID = "WorldShopCRMID";
public const string WorldShopDisplayID = "WorldShopDisplayID";
public const string WorldShopPassIndex = "WorldShopPassIndex";
public const string WorldShopShopPrdID = "WorldShopShopPrdID";
public const string WorldShopSubscrID = "WorldShopSubscrID";
public const string WorldSocialPlGaUID = "WorldSocialPlGaUID";
public const string WorldStoryBookID = "WorldStoryBookID";
public const string WorldUnitGuid = "WorldUnitGuid";
public const string WorldUnitMapId = "WorldUnitMapId";
public const string WorldUserConfigKey = "WorldUserConfigKey";
public const string WorldVaultCrnType = "WorldVaultCrnType";
public const string WorldWSPlayKey = "WorldWSPlayKey";

    /// <summary>
    /// Builds a new array on every read: input, meta, start, village and world first, then the
    /// battle contexts, then the battle managers, the last two in dictionary enumeration order.
    /// Reading it again picks up dictionary entries that were added or replaced since the last
    /// read.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext[] { input, meta, start, village, world }.Concat(battles.Values.ToArray()).Concat(battleManagers.Values.ToArray()).ToArray(); } }

    /// <summary>
    /// The order matters: both dictionaries and all five fixed contexts must exist before the
    /// post-constructor pass. InitializeEntityIndices walks battles.Values and uses meta, world,
    /// start and village directly.
    /// </summary>
    public Contexts() {
        battles = new Dictionary<string, BattleContext>();
        // Entries are assigned through the indexer rather than Add, so a name repeated in
        // BattleNames leaves one context, the last one built, instead of throwing.
        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            battles[name] = new BattleContext(name);
        }

        battleManagers = new Dictionary<string, BattleManagerContext>();
        // A second pass over the same name list, so battles and battleManagers end up with
        // identical key sets.
        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            battleManagers[name] = new BattleManagerContext(name);
        }

        input = new InputContext();
        meta = new MetaContext();
        start = new StartContext();
        village = new VillageContext();
        world = new WorldContext();

        // GetMethods() with no binding flags returns only public methods, instance and static,
        // inherited ones included, so a [PostConstructor] method must be public to run. Each one
        // is invoked with no arguments, so a marked method that takes parameters makes Invoke
        // throw and aborts construction. Type.GetMethods promises no particular order, so
        // post-constructors must not depend on each other. They run before the new object is
        // stored in _sharedInstance, so calling the static accessors from inside one would start
        // building a second Contexts.
        var postConstructors = GetType().GetMethods()
            .Where(method => Attribute.IsDefined(method, typeof(PostConstructorAttribute)));
        foreach (var postConstructor in postConstructors) {
            postConstructor.Invoke(this, null);
        }
    }

    /// <summary>
    /// Calls Entitas Reset on every context in allContexts, the battle and battle-manager contexts
    /// included. The context objects and their registered indices stay in place, so no
    /// post-constructor pass is needed afterwards.
    /// </summary>
    public void Reset() {
        foreach (var context in allContexts) {
            context.Reset();
        }
    }

    /// <summary>
    /// Registers every named index. An EntityIndex maps a key to the set of entities whose
    /// component holds that key. A PrimaryEntityIndex maps a key to one entity, and Entitas throws
    /// when a second entity with the same key enters the group. Each index follows its component's
    /// group, so entities are added, re-keyed or dropped as the component is added, replaced or
    /// removed; the (e, c) lambda receives that component and returns its key. Running this twice
    /// on the same contexts would register every name again, and Entitas rejects duplicate index
    /// names.
    /// </summary>
    [PostConstructor]
    public void InitializeEntityIndices() {
        // Every battle loop gives each battle context its own index instance, so a lookup never
        // crosses battles. For example, auras with OwnerEID 7 in two battle contexts each show up
        // only under their own context's BattleActiveSkillAura index.
        foreach(var context in battles.Values)
        {
            // Non-unique: one owner may hold several auras, so looking up OwnerEID 7 returns every
            // entity in the group whose Aura component has that owner, or an empty set if there
            // are none.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillAura,
                context.GetGroup(BattleMatcher.BattleActiveSkillAura),
                (e, c) => ((Battle.ActiveSkill.AuraComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillBuffDebuffInst,
                context.GetGroup(BattleMatcher.BattleActiveSkillBuffDebuffInst),
                (e, c) => ((Battle.ActiveSkill.BuffDebuffInstComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDmgAcc,
                context.GetGroup(BattleMatcher.BattleActiveSkillDmgAcc),
                (e, c) => ((Battle.ActiveSkill.DmgAccComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDmgImmune,
                context.GetGroup(BattleMatcher.BattleActiveSkillDmgImmune),
                (e, c) => ((Battle.ActiveSkill.DmgImmuneComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDmgRestore,
                context.GetGroup(BattleMatcher.BattleActiveSkillDmgRestore),
                (e, c) => ((Battle.ActiveSkill.DmgRestoreComponent)c).OwnerEID));
        }
        // The Dot indices all key by OwnerEID and all allow many entities per owner. Because each
        // effect kind has its own index, a lookup returns only entities carrying that kind's
        // component.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotDamage,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotDamage),
                (e, c) => ((Battle.ActiveSkill.DotDamageComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotHeal,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotHeal),
                (e, c) => ((Battle.ActiveSkill.DotHealComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotRemoveBleed,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotRemoveBleed),
                (e, c) => ((Battle.ActiveSkill.DotRemoveBleedComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotRemoveBuff,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotRemoveBuff),
                (e, c) => ((Battle.ActiveSkill.DotRemoveBuffComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotRemoveBurn,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotRemoveBurn),
                (e, c) => ((Battle.ActiveSkill.DotRemoveBurnComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotRemoveDebuff,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotRemoveDebuff),
                (e, c) => ((Battle.ActiveSkill.DotRemoveDebuffComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleActiveSkillDotRemovePoison,
                context.GetGroup(BattleMatcher.BattleActiveSkillDotRemovePoison),
                (e, c) => ((Battle.ActiveSkill.DotRemovePoisonComponent)c).OwnerEID));
        }
        // Primary: at most one Triggered entity per OwnerEID in a battle context. Adding a second
        // entity with the same owner throws, and a lookup for an owner that has none returns null.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.PrimaryEntityIndex<BattleEntity, int>(
                BattleActiveSkillTriggered,
                context.GetGroup(BattleMatcher.BattleActiveSkillTriggered),
                (e, c) => ((Battle.ActiveSkill.TriggeredComponent)c).OwnerEID));
        }
        // Keyed by the Eid field of AttackerInfo; several entities may share one Eid.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleAttackerInfo,
                context.GetGroup(BattleMatcher.BattleAttackerInfo),
                (e, c) => ((Battle.AttackerInfoComponent)c).Eid));
        }
        // Keyed by AttackerEid on the AttackGroup component. The next index uses a different
        // component, AttackGroupEid, keyed by its Value. The two indices follow different groups
        // and never update each other.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleAttackGroup,
                context.GetGroup(BattleMatcher.BattleAttackGroup),
                (e, c) => ((Battle.AttackGroupComponent)c).AttackerEid));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleAttackGroupEid,
                context.GetGroup(BattleMatcher.BattleAttackGroupEid),
                (e, c) => ((Battle.AttackGroupEidComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleAuraEid,
                context.GetGroup(BattleMatcher.BattleAuraEid),
                (e, c) => ((Battle.AuraEidComponent)c).Value));
        }
        // Primary by WorldEid: within one battle context, each world unit eid maps to at most one
        // deck unit. The same WorldEid may still appear once in each separate battle context.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.PrimaryEntityIndex<BattleEntity, int>(
                BattleDeckUnit,
                context.GetGroup(BattleMatcher.BattleDeckUnit),
                (e, c) => ((Battle.Deck.UnitComponent)c).WorldEid));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleOwnerUnitEID,
                context.GetGroup(BattleMatcher.BattleOwnerUnitEID),
                (e, c) => ((Battle.OwnerUnitEIDComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleParentUnitDOPEEid,
                context.GetGroup(BattleMatcher.BattleParentUnitDOPEEid),
                (e, c) => ((Battle.ParentUnitDOPEEidComponent)c).Value));
        }
        // The key type is ObscuredInt, not int. Code fetching this index must cast it to
        // EntityIndex<BattleEntity, ObscuredInt> and pass ObscuredInt keys, and the same holds for
        // every ObscuredInt-keyed index below.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, ObscuredInt>(
                BattlePeneAttackAttachedUnitEid,
                context.GetGroup(BattleMatcher.BattlePeneAttackAttachedUnitEid),
                (e, c) => ((Battle.PeneAttackAttachedUnitEidComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleProtectorInst,
                context.GetGroup(BattleMatcher.BattleProtectorInst),
                (e, c) => ((Battle.ProtectorInstComponent)c).OwnerEID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleShieldInst,
                context.GetGroup(BattleMatcher.BattleShieldInst),
                (e, c) => ((Battle.ShieldInstComponent)c).OwnerEID));
        }
        // Keyed by the statistics UnitID string and non-unique, so several statistics entities may
        // share one ID.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, string>(
                BattleStatisticsUnitID,
                context.GetGroup(BattleMatcher.BattleStatisticsUnitID),
                (e, c) => ((Battle.Statistics.UnitIDComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleSubUnitDOPEEid,
                context.GetGroup(BattleMatcher.BattleSubUnitDOPEEid),
                (e, c) => ((Battle.SubUnitDOPEEidComponent)c).Value));
        }
        // Keyed by the TeamType enum, so one lookup returns every battle entity whose Team
        // component holds that value.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, GameEnums.TeamType>(
                BattleTeam,
                context.GetGroup(BattleMatcher.BattleTeam),
                (e, c) => ((Battle.TeamComponent)c).Value));
        }
        // Primary, keyed by HealEid rather than by an owner: each HealEid value can belong to at
        // most one GangEffect entity.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.PrimaryEntityIndex<BattleEntity, int>(
                BattleUnitCARMELITAGangEffect,
                context.GetGroup(BattleMatcher.BattleUnitCARMELITAGangEffect),
                (e, c) => ((Battle.Unit.CARMELITA.GangEffectComponent)c).HealEid));
        }
        // Non-unique by D9UnitEid, so several ReturnPosition entities may point at the same D9
        // unit eid.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleUnitD9ReturnPositionD9UnitEid,
                context.GetGroup(BattleMatcher.BattleUnitD9ReturnPosition),
                (e, c) => ((Battle.Unit.D9.ReturnPositionComponent)c).D9UnitEid));
        }
        // Primary over the same group by OwnerUnitEid, so each owner has at most one
        // ReturnPosition. A second one with a taken OwnerUnitEid throws here even though the
        // D9UnitEid index above would accept it.
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.PrimaryEntityIndex<BattleEntity, int>(
                BattleUnitD9ReturnPositionOwnerUnitEid,
                context.GetGroup(BattleMatcher.BattleUnitD9ReturnPosition),
                (e, c) => ((Battle.Unit.D9.ReturnPositionComponent)c).OwnerUnitEid));
        }
        foreach(var context in battles.Values)
        {
            // ObscuredInt-keyed and non-unique: all entities in one incident definition group
            // index are returned together.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, ObscuredInt>(
                BattleUnitIncidentDefGroupIndex,
                context.GetGroup(BattleMatcher.BattleUnitIncidentDefGroupIndex),
                (e, c) => ((Battle.Unit.IncidentDefGroupIndexComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            // Keyed by the component's EffectID string; many entities can share an EffectID.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, string>(
                BattleUnitPassiveEffectActiveType,
                context.GetGroup(BattleMatcher.BattleUnitPassiveEffectActiveType),
                (e, c) => ((Battle.Unit.PassiveEffect.ActiveTypeComponent)c).EffectID));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleUnitPassiveEffectOwnerEid,
                context.GetGroup(BattleMatcher.BattleUnitPassiveEffectOwnerEid),
                (e, c) => ((Battle.Unit.PassiveEffect.OwnerEidComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            // Keyed by the TeamType stored on the passive effect's owner-party component, so
            // effects can be gathered per team value.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, GameEnums.TeamType>(
                BattleUnitPassiveEffectOwnerPartyTeam,
                context.GetGroup(BattleMatcher.BattleUnitPassiveEffectOwnerPartyTeam),
                (e, c) => ((Battle.Unit.PassiveEffect.OwnerPartyTeamComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, int>(
                BattleUnitPassiveEffectOwnerWorldEid,
                context.GetGroup(BattleMatcher.BattleUnitPassiveEffectOwnerWorldEid),
                (e, c) => ((Battle.Unit.PassiveEffect.OwnerWorldEidComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            // Keyed by the trigger's ConditionType enum, so passive effects can be fetched by
            // ConditionType value.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, GameEnums.PsvEff_TRIGGER_ConditionType>(
                BattleUnitPassiveEffectTrigger,
                context.GetGroup(BattleMatcher.BattleUnitPassiveEffectTrigger),
                (e, c) => ((Battle.Unit.PassiveEffect.TriggerComponent)c).ConditionType));
        }
        foreach(var context in battles.Values)
        {
            // ObscuredInt-keyed and non-unique: every unit sharing a spawn group index comes back
            // from one lookup.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, ObscuredInt>(
                BattleUnitSpawnGroupIndex,
                context.GetGroup(BattleMatcher.BattleUnitSpawnGroupIndex),
                (e, c) => ((Battle.Unit.SpawnGroupIndexComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, ObscuredInt>(
                BattleUnitStatusOwnerEid,
                context.GetGroup(BattleMatcher.BattleUnitStatusOwnerEid),
                (e, c) => ((Battle.Unit.Status.OwnerEidComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            // Keyed by CastUnitEid, so a lookup by a caster's eid returns every Taunt component
            // entity it cast.
            context.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, ObscuredInt>(
                BattleUnitStatusTaunt,
                context.GetGroup(BattleMatcher.BattleUnitStatusTaunt),
                (e, c) => ((Battle.Unit.Status.TauntComponent)c).CastUnitEid));
        }
        foreach(var context in battles.Values)
        {
            // Primary: at most one battle entity per world eid in each battle context, which gives
            // a direct lookup from a world eid to its battle entity.
            context.AddEntityIndex(new Entitas.PrimaryEntityIndex<BattleEntity, int>(
                BattleUnitWorldEid,
                context.GetGroup(BattleMatcher.BattleUnitWorldEid),
                (e, c) => ((Battle.Unit.WorldEidComponent)c).Value));
        }
        foreach(var context in battles.Values)
        {
            // Every battle context also gets a primary Id index, the same kind as the ones on meta
            // and world below.
            context.AddEntityIndex(new Entitas.PrimaryEntityIndex<BattleEntity, int>(
                Id,
                context.GetGroup(BattleMatcher.Id),
                (e, c) => ((IdComponent)c).Value));
        }

        // Indices on single contexts are added once each, not per battle. Meta and world both use
        // the name Id, which is allowed because index names are held per context.
        meta.AddEntityIndex(new Entitas.PrimaryEntityIndex<MetaEntity, int>(
            Id,
            meta.GetGroup(MetaMatcher.Id),
            (e, c) => ((IdComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, int>(
            Id,
            world.GetGroup(WorldMatcher.Id),
            (e, c) => ((IdComponent)c).Value));
        // Both start indices are primary. There is at most one AccConnect entity per connType
        // string and one ContOpen entity per FeatInstKey.
        start.AddEntityIndex(new Entitas.PrimaryEntityIndex<StartEntity, string>(
            StartAccConnect,
            start.GetGroup(StartMatcher.StartAccConnect),
            (e, c) => ((Start.AccConnectComponent)c).connType));
        start.AddEntityIndex(new Entitas.PrimaryEntityIndex<StartEntity, string>(
            StartContOpenFeatInstKey,
            start.GetGroup(StartMatcher.StartContOpenFeatInstKey),
            (e, c) => ((Start.ContOpen.FeatInstKeyComponent)c).FeatInstKey));
        // Primary by WIUnitEntityID: at most one village unit entity per value.
        village.AddEntityIndex(new Entitas.PrimaryEntityIndex<VillageEntity, int>(
            VillageUnit,
            village.GetGroup(VillageMatcher.VillageUnit),
            (e, c) => ((Village.UnitComponent)c).WIUnitEntityID));
        // From here, most world indices are primary and string-keyed, so each ID value maps to at
        // most one world entity and adding a duplicate throws.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldAchieveGroupID,
            world.GetGroup(WorldMatcher.WorldAchieveGroupID),
            (e, c) => ((World.Achieve.GroupIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldActivityKey,
            world.GetGroup(WorldMatcher.WorldActivityKey),
            (e, c) => ((World.ActivityKeyComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldArmoryColdGearID,
            world.GetGroup(WorldMatcher.WorldArmoryColdGearID),
            (e, c) => ((World.Armory.ColdGearIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldBadgeTargetID,
            world.GetGroup(WorldMatcher.WorldBadgeTargetID),
            (e, c) => ((World.Badge.TargetIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldChatGuid,
            world.GetGroup(WorldMatcher.WorldChatGuid),
            (e, c) => ((World.Chat.GuidComponent)c).Value));
        // The key is a HashSet<string>, which compares by reference. A lookup finds the entity
        // only when given the very set instance stored in UnitIDs; an equal but separate set
        // matches nothing. Because the index is primary, two entities holding the same set
        // instance would clash.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, System.Collections.Generic.HashSet<string>>(
            WorldColBookUnitOpenReward,
            world.GetGroup(WorldMatcher.WorldColBookUnitOpenReward),
            (e, c) => ((World.ColBook.UnitOpenRewardComponent)c).UnitIDs));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldContOpenOpenID,
            world.GetGroup(WorldMatcher.WorldContOpenOpenID),
            (e, c) => ((World.ContOpen.OpenIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldContOpenQuestTab,
            world.GetGroup(WorldMatcher.WorldContOpenQuestTab),
            (e, c) => ((World.ContOpen.QuestTabComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldDepotColdRelicID,
            world.GetGroup(WorldMatcher.WorldDepotColdRelicID),
            (e, c) => ((World.Depot.ColdRelicIDComponent)c).Value));
        // Keyed by the RegionID of the embassy region component; the skill index below uses that
        // component's Key field instead of a Value field.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEmbassyRegionRegionID,
            world.GetGroup(WorldMatcher.WorldEmbassyRegionRegionID),
            (e, c) => ((World.Embassy.Region.RegionIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEmbassySkillKey,
            world.GetGroup(WorldMatcher.WorldEmbassySkillKey),
            (e, c) => ((World.Embassy.Skill.KeyComponent)c).Key));
        // The EventMgr indices each key a different event component by its own ID, so the same ID
        // string may appear under two of these indices without a clash.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEventMgrConnTimeEventEventID,
            world.GetGroup(WorldMatcher.WorldEventMgrConnTimeEventEventID),
            (e, c) => ((World.EventMgr.ConnTimeEventEventIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEventMgrDailyEventEventID,
            world.GetGroup(WorldMatcher.WorldEventMgrDailyEventEventID),
            (e, c) => ((World.EventMgr.DailyEventEventIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEventMgrEventAchieveAsmtID,
            world.GetGroup(WorldMatcher.WorldEventMgrEventAchieveAsmtID),
            (e, c) => ((World.EventMgr.EventAchieveAsmtIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEventMgrEventBoardEventID,
            world.GetGroup(WorldMatcher.WorldEventMgrEventBoardEventID),
            (e, c) => ((World.EventMgr.EventBoardEventIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEventMgrIAREventEventID,
            world.GetGroup(WorldMatcher.WorldEventMgrIAREventEventID),
            (e, c) => ((World.EventMgr.IAREventEventIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldEventMgrLoginEventEventID,
            world.GetGroup(WorldMatcher.WorldEventMgrLoginEventEventID),
            (e, c) => ((World.EventMgr.LoginEventEventIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldFriendUIDKey,
            world.GetGroup(WorldMatcher.WorldFriendUIDKey),
            (e, c) => ((World.Friend.UIDKeyComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldGearGuid,
            world.GetGroup(WorldMatcher.WorldGearGuid),
            (e, c) => ((World.Gear.GuidComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroHighKey,
            world.GetGroup(WorldMatcher.WorldHeroHighKey),
            (e, c) => ((World.Hero.HighKeyComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroSlotExpandSlotLimitID,
            world.GetGroup(WorldMatcher.WorldHeroSlotExpandSlotLimitID),
            (e, c) => ((World.Hero.SlotExpandSlotLimitIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStateBoolKey,
            world.GetGroup(WorldMatcher.WorldHeroStateBoolKey),
            (e, c) => ((World.Hero.StateBoolKeyComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStateIntKey,
            world.GetGroup(WorldMatcher.WorldHeroStateIntKey),
            (e, c) => ((World.Hero.StateIntKeyComponent)c).Value));
        // Each HeroStats index keys by a single field of its component, for example FacFam by
        // Faction, FamSet by Grade and RegionFam by Region. Since all of them are primary, two
        // FacFam entities with the same Faction clash even if their other fields differ.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsFacFam,
            world.GetGroup(WorldMatcher.WorldHeroStatsFacFam),
            (e, c) => ((World.HeroStats.FacFamComponent)c).Faction));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsFaction,
            world.GetGroup(WorldMatcher.WorldHeroStatsFaction),
            (e, c) => ((World.HeroStats.FactionComponent)c).Faction));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsFamGr,
            world.GetGroup(WorldMatcher.WorldHeroStatsFamGr),
            (e, c) => ((World.HeroStats.FamGrComponent)c).FamGr));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsFamGrFac,
            world.GetGroup(WorldMatcher.WorldHeroStatsFamGrFac),
            (e, c) => ((World.HeroStats.FamGrFacComponent)c).FamGrFac));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsFamily,
            world.GetGroup(WorldMatcher.WorldHeroStatsFamily),
            (e, c) => ((World.HeroStats.FamilyComponent)c).FamilyID));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsFamSet,
            world.GetGroup(WorldMatcher.WorldHeroStatsFamSet),
            (e, c) => ((World.HeroStats.FamSetComponent)c).Grade));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsGrade,
            world.GetGroup(WorldMatcher.WorldHeroStatsGrade),
            (e, c) => ((World.HeroStats.GradeComponent)c).GradeName));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsGradeSet,
            world.GetGroup(WorldMatcher.WorldHeroStatsGradeSet),
            (e, c) => ((World.HeroStats.GradeSetComponent)c).Grade));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsItemCat,
            world.GetGroup(WorldMatcher.WorldHeroStatsItemCat),
            (e, c) => ((World.HeroStats.ItemCatComponent)c).Category));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsRegion,
            world.GetGroup(WorldMatcher.WorldHeroStatsRegion),
            (e, c) => ((World.HeroStats.RegionComponent)c).RegionID));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsRegionFam,
            world.GetGroup(WorldMatcher.WorldHeroStatsRegionFam),
            (e, c) => ((World.HeroStats.RegionFamComponent)c).Region));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsRegionGr,
            world.GetGroup(WorldMatcher.WorldHeroStatsRegionGr),
            (e, c) => ((World.HeroStats.RegionGrComponent)c).RegionGr));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsRelic,
            world.GetGroup(WorldMatcher.WorldHeroStatsRelic),
            (e, c) => ((World.HeroStats.RelicComponent)c).RelicID));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsSpecialty,
            world.GetGroup(WorldMatcher.WorldHeroStatsSpecialty),
            (e, c) => ((World.HeroStats.SpecialtyComponent)c).Specialty));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldHeroStatsUnit,
            world.GetGroup(WorldMatcher.WorldHeroStatsUnit),
            (e, c) => ((World.HeroStats.UnitComponent)c).UnitID));
        // Primary and int-keyed on level: one UnitLv entity per level value.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, int>(
            WorldHeroStatsUnitLv,
            world.GetGroup(WorldMatcher.WorldHeroStatsUnitLv),
            (e, c) => ((World.HeroStats.UnitLvComponent)c).level));
        // Keyed by the RoomID field of the incident ID component.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldIncidentID,
            world.GetGroup(WorldMatcher.WorldIncidentID),
            (e, c) => ((World.Incident.IDComponent)c).RoomID));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldInvenItemID,
            world.GetGroup(WorldMatcher.WorldInvenItemID),
            (e, c) => ((World.Inven.ItemIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldLearnGuideID,
            world.GetGroup(WorldMatcher.WorldLearnGuideID),
            (e, c) => ((World.Learn.Guide.IDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldMarketPrdGuid,
            world.GetGroup(WorldMatcher.WorldMarketPrdGuid),
            (e, c) => ((World.Market.PrdGuidComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldMarketSetID,
            world.GetGroup(WorldMatcher.WorldMarketSetID),
            (e, c) => ((World.Market.SetIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldMessageGUID,
            world.GetGroup(WorldMatcher.WorldMessageGUID),
            (e, c) => ((World.Message.GUIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldMsgMgrMsgID,
            world.GetGroup(WorldMatcher.WorldMsgMgrMsgID),
            (e, c) => ((World.MsgMgr.MsgIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldOfficeSearchMainID,
            world.GetGroup(WorldMatcher.WorldOfficeSearchMainID),
            (e, c) => ((World.Office.Search.MainIDComponent)c).Value));
        // Non-unique: several world entities can carry the same party ID, and a lookup returns all
        // of them.
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, string>(
            WorldPartyID,
            world.GetGroup(WorldMatcher.WorldPartyID),
            (e, c) => ((World.Party.IDComponent)c).Value));
        // The passive effect indices are non-unique. Data is keyed by the PassiveEffectType enum,
        // so one lookup gathers every effect of a type.
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, GameEnums.PassiveEffectType>(
            WorldPassiveEffectData,
            world.GetGroup(WorldMatcher.WorldPassiveEffectData),
            (e, c) => ((World.PassiveEffect.DataComponent)c).Type));
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, string>(
            WorldPassiveEffectEmbassyEffectKey,
            world.GetGroup(WorldMatcher.WorldPassiveEffectEmbassyEffectKey),
            (e, c) => ((World.PassiveEffect.EmbassyEffectKeyComponent)c).Value));
        // ParentType, ParentID and OwnerEid index the same Inst group three ways. An entity sits
        // in all three indices and is re-keyed in each when its Inst component is replaced.
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, GameEnums.PassiveEffectParentType>(
            WorldPassiveEffectInstParentType,
            world.GetGroup(WorldMatcher.WorldPassiveEffectInst),
            (e, c) => ((World.PassiveEffect.InstComponent)c).ParentType));
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, string>(
            WorldPassiveEffectInstParentID,
            world.GetGroup(WorldMatcher.WorldPassiveEffectInst),
            (e, c) => ((World.PassiveEffect.InstComponent)c).ParentID));
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, int>(
            WorldPassiveEffectInstOwnerEid,
            world.GetGroup(WorldMatcher.WorldPassiveEffectInst),
            (e, c) => ((World.PassiveEffect.InstComponent)c).OwnerEid));
        // PartyInfo is indexed twice, by PartyID and by PartyOwnerEid, and both indices follow the
        // same group.
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, string>(
            WorldPassiveEffectPartyInfoPartyID,
            world.GetGroup(WorldMatcher.WorldPassiveEffectPartyInfo),
            (e, c) => ((World.PassiveEffect.PartyInfoComponent)c).PartyID));
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, int>(
            WorldPassiveEffectPartyInfoPartyOwnerEid,
            world.GetGroup(WorldMatcher.WorldPassiveEffectPartyInfo),
            (e, c) => ((World.PassiveEffect.PartyInfoComponent)c).PartyOwnerEid));
        // Keyed by the StatTypeEnum value on the StatIndex component and non-unique.
        world.AddEntityIndex(new Entitas.EntityIndex<WorldEntity, GameEnums.StatTypeEnum>(
            WorldPassiveEffectStatIndex,
            world.GetGroup(WorldMatcher.WorldPassiveEffectStatIndex),
            (e, c) => ((World.PassiveEffect.StatIndexComponent)c).StatType));
        // Primary by the component's ID field: one entity per ID string.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldProxyUpdateUIStat,
            world.GetGroup(WorldMatcher.WorldProxyUpdateUIStat),
            (e, c) => ((World.Proxy.UpdateUIStatComponent)c).ID));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldRacID,
            world.GetGroup(WorldMatcher.WorldRacID),
            (e, c) => ((World.Rac.IDComponent)c).RacID));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldRankOrderTableID,
            world.GetGroup(WorldMatcher.WorldRankOrderTableID),
            (e, c) => ((World.Rank.OrderTableIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldRelicGuid,
            world.GetGroup(WorldMatcher.WorldRelicGuid),
            (e, c) => ((World.Relic.GuidComponent)c).Value));
        // Primary and int-keyed: each offer index value belongs to at most one entity.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, int>(
            WorldRelicOfferIndex,
            world.GetGroup(WorldMatcher.WorldRelicOfferIndex),
            (e, c) => ((World.Relic.OfferIndexComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldShopCRMID,
            world.GetGroup(WorldMatcher.WorldShopCRMID),
            (e, c) => ((World.Shop.CRMIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldShopDisplayID,
            world.GetGroup(WorldMatcher.WorldShopDisplayID),
            (e, c) => ((World.Shop.DisplayIDComponent)c).Value));
        // Primary and int-keyed, following the same one-entity-per-value rule as the relic offer
        // index.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, int>(
            WorldShopPassIndex,
            world.GetGroup(WorldMatcher.WorldShopPassIndex),
            (e, c) => ((World.Shop.PassIndexComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldShopShopPrdID,
            world.GetGroup(WorldMatcher.WorldShopShopPrdID),
            (e, c) => ((World.Shop.ShopPrdIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldShopSubscrID,
            world.GetGroup(WorldMatcher.WorldShopSubscrID),
            (e, c) => ((World.Shop.SubscrIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldSocialPlGaUID,
            world.GetGroup(WorldMatcher.WorldSocialPlGaUID),
            (e, c) => ((World.Social.PlGaUIDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldStoryBookID,
            world.GetGroup(WorldMatcher.WorldStoryBookID),
            (e, c) => ((World.StoryBook.IDComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldUnitGuid,
            world.GetGroup(WorldMatcher.WorldUnitGuid),
            (e, c) => ((World.Unit.GuidComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldUnitMapId,
            world.GetGroup(WorldMatcher.WorldUnitMapId),
            (e, c) => ((World.UnitMapIdComponent)c).Value));
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldUserConfigKey,
            world.GetGroup(WorldMatcher.WorldUserConfigKey),
            (e, c) => ((World.User.ConfigKeyComponent)c).Value));
        // Keyed by the CrnType value and primary, so there is at most one entity per CrnType
        // value.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, CrnType>(
            WorldVaultCrnType,
            world.GetGroup(WorldMatcher.WorldVaultCrnType),
            (e, c) => ((World.VaultCrnTypeComponent)c).Value));
        // This is the last index registered on world. A new world index needs both a name constant
        // above and its own registration here.
        world.AddEntityIndex(new Entitas.PrimaryEntityIndex<WorldEntity, string>(
            WorldWSPlayKey,
            world.GetGroup(WorldMatcher.WorldWSPlayKey),
            (e, c) => ((World.WS.PlayKeyComponent)c).Value));
    }
}
