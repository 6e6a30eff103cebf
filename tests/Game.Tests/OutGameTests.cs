using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J20-J29 (out-game): each job's server call through the game's own code as the UI joins it (the WorldContext call
// wrappers, or the popup's handler where the UI calls the server itself), against the server stand-in on
// data/outgame, and the world entities the answer handlers build. The world services are the ones the world's
// ServiceRegistrationSystem puts in place; the game data is the start's, with the few rows of data/outgame/gd.
public abstract class OutGameFixture : IDisposable
{
    protected readonly TestSession S;
    protected static readonly WorldContext W = Contexts.sharedInstance.world;
    protected static World.WorldInstService WI => (World.WorldInstService)Contexts.WorldInstService;
    readonly HashSet<WorldEntity> _before;
    protected readonly GameObject _ui;
    protected readonly UI.M1LoadingUIPanel _loading;
    protected readonly UnityEngine.UI.Text _toast;
    readonly FF.GameLog.Server.LogServer _logServer;
    protected readonly List<string> _closed = new List<string>();
    readonly List<string> _log = new List<string>();

    protected OutGameFixture(string dataName)
    {
        S = new TestSession(dataName);
        _before = new HashSet<WorldEntity>(W.GetEntities());
        Application.logMessageReceived += Keep;
        var meta = Contexts.sharedInstance.meta;
        meta.ReplaceMetaGameDataService(Data.Value);
        meta.ReplaceMetaLocalConfigService(Config);
        meta.ReplaceMetaTextService(Text);
        meta.ReplaceMetaAssetService(Assets);
        W.ReplaceWorldWorldInstService(new World.WorldInstService(Contexts.sharedInstance));
        W.ReplaceWorldUnitHelperService(new World.UnitHelperService(Contexts.sharedInstance));
        // the lobby's UI root as UIBattle sets it up: the event bus, the loading panel and the UI opener
        _ui = new GameObject("UIBattle");
        _ui.AddComponent<EventManager>();
        _loading = _ui.AddComponent<UI.M1LoadingUIPanel>();
        _loading.LightLoadingUI = new GameObject("LightLoadingUI");
        _loading.HeavyLoadingUI = new GameObject("HeavyLoadingUI");
        var toast = new GameObject("ToastMessage");
        toast.transform.SetParent(_ui.transform);
        _toast = toast.AddComponent<UnityEngine.UI.Text>();
        var toastMessage = toast.AddComponent<UI.ToastMessage>();
        toastMessage.Text = toast.AddComponent<LocalizedText>();
        toastMessage.Animator = toast.AddComponent<Animator>();
        FF.UIOpener.SetOpenUIService(new FF.M1OpenUIService(null, null, toastMessage, null, _loading));
        _logServer = _ui.AddComponent<FF.GameLog.Server.LogServer>();
        _logServer.BaseURL = Config.LocalConfig.GetGameLogBaseURLFor(Config.LocalConfig.defaultServerMode);
        Contexts.sharedInstance.start.ReplaceStartBackendService(S.FFServer, _logServer, null);
        HostLoop.RunFrame();
    }

    void Keep(string text, string stack, LogType type) { lock (_log) _log.Add(text); }

    /// <summary>The prmFunc of each {call} the client sent, as AppServer.SendCommand logs the request.</summary>
    protected System.Text.Json.Nodes.JsonNode[] Sent(string call)
    {
        lock (_log)
            return _log.Where(l => l.StartsWith("---------- SendCommand") && l.Contains("/ff/" + call + "/"))
                .Select(l => System.Text.Json.Nodes.JsonNode.Parse(l.Substring(l.IndexOf("/ff/" + call + "/") + call.Length + 5))["prmFunc"]).ToArray();
    }

    public void Dispose()
    {
        Application.logMessageReceived -= Keep;
        TestSession.Frames(() => !S.FFServer.IsSendingRequest && !_logServer.IsSendingRequest); // the stand-in ends with the test
        UnityEngine.Object.Destroy(_ui);
        HostLoop.RunFrame();
        foreach (var e in W.GetEntities().Where(e => !_before.Contains(e)).ToList())
            e.Destroy();
        S.Dispose();
    }

    // the meta services EntitasSystem.Awake registers, made once for the run
    static readonly Meta.LocalConfigService Config = LoadConfig();
    static readonly Meta.TextService Text = new Meta.TextService();
    static readonly Meta.UnityAssetBundleService Assets = NewServices();

    static Meta.LocalConfigService LoadConfig()
    {
        TestRun.Ready();
        var config = new Meta.LocalConfigService();
        config.Load();
        return config;
    }

    static Meta.UnityAssetBundleService NewServices()
    {
        Contexts.sharedInstance.SubscribeId();
        new GameObject("AudioController").AddComponent<Controllers.AudioController>();
        new GameObject("SDKHelper").AddComponent<Controllers.SDKHelper>();
        return new GameObject("EntitasSystem").AddComponent<Meta.UnityAssetBundleService>();
    }

    /// <summary>The start's game data with the rows of data/outgame/gd/tables.json in place of its tables of those
    /// names, built as the GD download step builds it (UnityGameDataService.SetupGameData, then SetupCache).</summary>
    static readonly Lazy<Meta.GameDataService> Data = new Lazy<Meta.GameDataService>(() =>
    {
        var cli = TestRun.StartGameDataWith(Path.Combine("outgame", "gd", "tables.json"));
        var service = new Meta.UnityGameDataService(true, Assets);
        var meta = Contexts.sharedInstance.meta;
        meta.ReplaceMetaGameDataService(service);
        meta.ReplaceMetaLocalConfigService(Config);
        Contexts.sharedInstance.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        service.SetupGameData(cli, "{\"fileObjs\":[]}", JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "outgame", "en", (i, n) => { });
        Assert.True(TestSession.Frames(() => Contexts.sharedInstance.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed), "game data was not built");
        service.SetupCache();
        return service;
    });

    protected static void Set(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

    /// <summary>A handler the UI wires to a button (private in the popup).</summary>
    protected static void Click(object o, string method, params object[] args) =>
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);

    protected static WorldEntity Unit(string guid, string typeID) =>
        WI.CreateWorldInstUserUnit(new FF.Res.Unit
        {
            meta = new FF.Res.Unit.Meta { guid = guid, typeID = typeID },
            growth = new FF.Res.Unit.Growth { level = 1 },
            gears = new FF.Res.Unit.Gears(),
        });

    protected T Popup<T>() where T : UI.MenuUI
    {
        var popup = new GameObject(typeof(T).Name).AddComponent<T>();
        popup.transform.SetParent(_ui.transform);
        popup.CloseEvent += (s, a) => _closed.Add(typeof(T).Name);
        return popup;
    }
}

[Collection("Engine")]
public class OutGameTests : OutGameFixture
{
    public OutGameTests() : base("outgame") { }

    // J22: the equip popup's button on a free gear: gear/switchGear, and the answer's changes put the gear on the unit
    [Fact]
    public void J22_EquipingAFreeGearPutsItOnTheUnitAndClosesThePopup()
    {
        var unit = Unit("u1", "U1");
        var gear = WI.CreateWorldInstGear(new FF.Res.Gear { typeID = "G1", guid = "g1" }, true);
        var popup = Popup<UI.EquipSelect.UIGearEquipSelectPopup>();
        Set(popup, "m_nUnitEntityID", unit.id.Value);
        Set(popup, "m_eGearPart", GameEnums.GearPart.GA);
        Set(popup, "m_kFindSortHelper", new UI.EquipSelect.GearOrColdGearFindSortHelper());

        Click(popup, "OnClickEquipButton", gear.id.Value);

        Assert.True(_loading.IsOpenedLoadingUIExists("gear/switchGear"));
        Assert.True(TestSession.Frames(() => _closed.Count == 1), "gear/switchGear was not answered");
        Assert.Equal("g1", unit.worldUnitGearPartGA.gearGuid);
        Assert.Equal("u1", gear.worldGearUnitGuid.Value);
        Assert.False(_loading.IsOpenedLoadingUIExists("gear/switchGear"));
        var sent = Assert.Single(Sent("gear/switchGear"));
        Assert.Equal("g1", (string)sent["gearGuid"]);
    }

    // J22: the blacksmith's magic enchant with a chosen monster card: gear/enchantGear, the gear takes the answer's
    // imbue, the gold it cost is applied, and equip_enchant is logged
    [Fact]
    public void AnEnchantGivesTheGearTheAnswersImbue()
    {
        W.isWorldListenerUI = true;
        W.GetVaultCrnEntity(CrnType.gold).ReplaceWorldVaultValue(new FF.Res.VaultCrn { now = 500 });
        var gear = WI.CreateWorldInstGear(new FF.Res.Gear { typeID = "G1", guid = "g1" }, true);
        var enchant = Popup<UI.GearDetailInfoPopup.Enchant.GearMagicEnchant>();
        Set(enchant, "m_nGearEntityID", gear.id.Value);
        Set(enchant, "m_strSelectedMonsterItemID", "MC1");
        Set(enchant, "m_kEnchantAnimator", enchant.gameObject.AddComponent<Animator>());
        var button = new GameObject("EnchantButton");
        button.SetActive(false);
        Set(enchant, "m_kEnchantButton", button.AddComponent<UI.ButtonComponents.DarkableButton>());

        enchant.OnClickEnchantButton();

        Assert.True(TestSession.Frames(() => gear.worldGearMCItemID.Value == "MC1"), "gear/enchantGear was not answered");
        var sent = Assert.Single(Sent("gear/enchantGear"));
        Assert.Equal(("g1", "MC1"), ((string)sent["gearGuid"], (string)sent["itemID"]));
        Assert.Equal(400, W.GetVaultCurrency(CrnType.gold));
        Assert.True(TestSession.Frames(() => S.Server.Logs.Any(l => l.Contains("\"name\":\"equip_enchant\""))), "equip_enchant was not logged");
    }

    // J23: a recruit press on the train station (no confirm popup for an item cost): gacha/gachaV4, the drawn unit
    // joins the world, and the results go on to the station's result flow
    [Fact]
    public void J23_RecruitDrawsAUnitIntoTheWorldAndHandsOnTheResults()
    {
        var run = Contexts.GameData.Get<GameData.JsonObject.GachaRun>("GR1");
        var bridge = new UI.Village.TrainStation.TrainStationGachaBridge();
        bridge.Initialize(_loading, null, null);
        bridge.UpdateGachaInfos(GameEnums.ETrainType.NORMAL_TRAIN, UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, null,
            Contexts.GameData.Get<GameData.JsonObject.GachaMenu>("GM1"), run, FF.Types.Valu.ValuObj.CreateValuITM("I2", 1), 1);
        List<FF.Res.AddValuResult> results = null;

        bridge.TryOpenRecruitPopup(UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, false, r => results = r);

        Assert.True(TestSession.Frames(() => results != null), "gacha/gachaV4 was not answered");
        var sent = Assert.Single(Sent("gacha/gachaV4"));
        Assert.Equal(("GM1", 1, 1), ((string)sent["menuID"], (int)sent["pickCount"], (int)sent["costNo"]));
        var unit = W.GetEntityWithWorldUnitGuid("u9");
        Assert.Equal("U2", unit.worldGDUnit.GDUnit.id);
        Assert.True(unit.worldConfNewAdded.Value);
        Assert.Equal("U2", Assert.Single(results).valuObj.UNT.unitID);
        Assert.False(_loading.IsOpenedLoadingUIExists("gacha/gachaV4"));
        Assert.True(TestSession.Frames(() => S.Server.Logs.Any(l => l.Contains("summon_data"))), "summon_data was not logged");
    }

    // J24: the village market opens a set for its new open ID: market/openSet, and the set's products are those of
    // the answer, in its order, in place of the old ones
    [Fact]
    public void J24_OpeningAMarketSetReplacesItsProducts()
    {
        W.CreateMarketPrds(new[] { new FF.Res.Market.MarketPrd { guid = "mp1", msID = "MS1", mpID = "OLD" } });
        W.GetMarketSetEntity("MS1").ReplaceWorldMarketSetOpenID("open1");
        FF.Res.MarketOpenSet got = null;

        W.CallMarketOpenSet(Contexts.GameData.Get<GameData.JsonObject.MarketSet>("MS1"), "open2", r => got = r);

        Assert.True(TestSession.Frames(() => got != null), "market/openSet was not answered");
        Assert.Equal("open2", (string)Assert.Single(Sent("market/openSet"))["openID"]);
        Assert.Equal(new[] { "mp2", "mp3" }, W.GetMarketPrdsOrdered("MS1").Select(e => e.worldMarketPrdGuid.Value));
        Assert.Null(W.GetMarketPrdEntity("mp1"));
        Assert.Equal("open2", W.GetMarketSetEntity("MS1").worldMarketSetOpenID.Value);
    }

    // J24: buying a village market product: market/buyPrd, the price is applied, the product counts the buy, and
    // both stuff markets (normal and special) are refreshed
    [Fact]
    public void BuyingAMarketProductCountsItAndRefreshesBothStuffMarkets()
    {
        W.CreateMarketPrds(new[] { new FF.Res.Market.MarketPrd { guid = "mp1", msID = "MS1", mpID = "A" } });
        var bridge = new UI.Village.Market.MarketBuyProcessBridge();
        bridge.Initialize();
        var refreshed = new List<EMarketType>();
        bridge.FuncUpdateMarketProducts = (type, reroll) => refreshed.Add(type);
        Set(bridge, "m_strMarketProductGUID", "mp1");
        Set(bridge, "m_eMarketType", EMarketType.STUFF_NORMAL);

        bridge.OnClickBuyButtonByAlertPopup(null);

        Assert.True(TestSession.Frames(() => refreshed.Count == 2), "market/buyPrd was not answered");
        Assert.Equal("mp1", (string)Assert.Single(Sent("market/buyPrd"))["guid"]);
        Assert.Equal(new[] { EMarketType.STUFF_NORMAL, EMarketType.STUFF_SPECIAL }, refreshed);
        Assert.Equal(1, W.GetMarketPrdEntity("mp1").worldMarketPrdInst.Inst.boughtCnt);
        Assert.Equal(50, W.GetVaultCurrency(CrnType.gold));
    }

    // J20: a unit put into the default party: the party's members change at once, and party/setUnits carries the
    // party, the members' guids by slot and the party's power
    [Fact]
    public void J20_PuttingAUnitInThePartySendsTheNewMembers()
    {
        var unit = Unit("u1", "U1");
        var party = WI.CreateWorldInstUserParty("Default", new List<string> { "", "" }, true);

        W.CallPartySetUnits("Default", new List<string> { "u1", "" });

        Assert.Equal(new[] { unit.id.Value, -1 }, party.worldPartyUnitEids.Value);
        Assert.False(party.worldPartyInitState.Value);
        Assert.True(TestSession.Frames(() => Sent("party/setUnits").Length == 1), "party/setUnits was not sent");
        var sent = Sent("party/setUnits")[0];
        Assert.Equal("Default", (string)sent["partyID"]);
        Assert.Equal(new[] { "u1", "" }, sent["unitGuids"].AsArray().Select(g => (string)g));
        Assert.Equal(20, (long)sent["power"]); // attack 10 at the level correction 2
    }

    // J21: the hall converts a unit to another faction: unit/convert, and the answer's unit change gives the unit
    // its new type
    [Fact]
    public void J21_ConvertingAUnitGivesItTheAnswersType()
    {
        var unit = Unit("u1", "U1");
        FF.Res.UnitConvert got = null;

        W.CallUnitConvert("u1", GameEnums.Faction.TYPE_B, r => got = r);

        Assert.True(TestSession.Frames(() => got != null), "unit/convert was not answered");
        var sent = Assert.Single(Sent("unit/convert"));
        Assert.Equal(("u1", "TYPE_B"), ((string)sent["unitGuid"], (string)sent["faction"]));
        Assert.Equal("U2", unit.worldGDUnit.GDUnit.id);
    }

    // J21: the boutique disassembles the chosen units: unit/disassemV2 with their guids, and the answer removes them
    // from the world and pays the crystal
    [Fact]
    public void DisassemblingUnitsRemovesThem()
    {
        W.isWorldListenerUI = true;
        var u1 = Unit("u1", "U1");
        var u2 = Unit("u2", "U2");
        WI.CreateWorldInstUserParty("Default", new List<string> { "" }, true);
        var go = new GameObject("UnitDisassembly");
        go.SetActive(false);
        go.transform.SetParent(_ui.transform);
        var popup = go.AddComponent<UI.Boutique.UnitDisassembly>();
        W.worldListenerUIEntity.AddWorldAnyUnitWillBeDestroyedListener(popup); // as its Start registers it
        Set(popup, "m_kEmptyDisassembleCardTextPanel", new GameObject("EmptyDisassembleCardTextPanel"));
        popup._selectedUnitEntites = new List<WorldEntity> { u1, u2 };

        Click(popup, "Disassemble");

        Assert.True(_loading.IsOpenedLoadingUIExists("unit/disassemV2"));
        Assert.True(TestSession.Frames(() => u1.isWorldDestroyed && u2.isWorldDestroyed), "unit/disassemV2 was not answered");
        Assert.Equal(new[] { "u1", "u2" }, Assert.Single(Sent("unit/disassemV2"))["unitGuids"].AsArray().Select(g => (string)g));
        Assert.Equal(40, W.GetVaultCurrency(CrnType.crystal));
        Assert.False(_loading.IsOpenedLoadingUIExists("unit/disassemV2"));
    }

    // J28: the regional ranking's top orders: rank/queryTopOrders, one order entity per rank table of the answer
    [Fact]
    public void TheRankingsTopOrdersFillOneEntityPerTable()
    {
        FF.Res.RankQueryTopOrders got = null;

        W.CallQueryRankOrders(r => got = r);

        Assert.True(TestSession.Frames(() => got != null), "rank/queryTopOrders was not answered");
        Assert.Equal("p1", W.GetRankOrderEntity("RT1").worldRankTopOrder.Value.plGaUID);
        Assert.Equal("p2", W.GetRankOrderEntity("RT2").worldRankTopOrder.Value.plGaUID);
    }

    // J29: the collection book's reward button on an owned unit: colbook/takeUnitOpenReward, the reward's currency
    // change is applied, the unit is marked as taken and the button turns to "already taken"
    [Fact]
    public void J29_TakingAUnitsCollectionRewardMarksItTaken()
    {
        W.ReplaceWorldColBookUnitOpenReward(new HashSet<string>());
        W.GetHeroStatsUnitEntity("U1").worldHeroStatsUnitValues.Value.get = 1;
        var popup = Popup<UI.CollectBook.UICollectBookUnitCardDetailInfoPopup>();
        Set(popup, "m_kUnitInfo", Contexts.GameData.GetUnit("U1"));
        GameObject acquired = new GameObject("Acquired"), unacquired = new GameObject("Unacquired"), taken = new GameObject("AlreadyAcquired");
        Set(popup, "m_kAcquiredButton", acquired);
        Set(popup, "m_kUnacquiredButton", unacquired);
        Set(popup, "m_kAlreadyAcquiredButton", taken);

        Click(popup, "OnClickRewardButton", "gold");

        Assert.True(_loading.IsOpenedLoadingUIExists("colbook/takeUnitOpenReward"));
        Assert.True(TestSession.Frames(() => W.worldColBookUnitOpenReward.UnitIDs.Contains("U1")), "colbook/takeUnitOpenReward was not answered");
        Assert.Equal("U1", (string)Assert.Single(Sent("colbook/takeUnitOpenReward"))["unitID"]);
        Assert.Equal(150, W.GetVaultCrnEntity(CrnType.gold).worldVaultValue.Value.now);
        Assert.Equal((true, false, false), (taken.activeSelf, acquired.activeSelf, unacquired.activeSelf));
        Assert.False(_loading.IsOpenedLoadingUIExists("colbook/takeUnitOpenReward"));
    }

    // J20/J21: a party change that names a unit twice is dropped unsent; cutting a member (the
    // hall does before it converts or extracts a unit) empties only its slot, and cutting a non-member sends nothing
    [Fact]
    public void PartyChangesKeepTheSlotsAndDropADoubledUnit()
    {
        var u1 = Unit("u1", "U1");
        var u2 = Unit("u2", "U2");
        var party = WI.CreateWorldInstUserParty("Default", new List<string> { "u1", "u2" }, true);

        W.CallPartySetUnits("Default", new List<string> { "u1", "u1" });
        Assert.False(W.CutMembers("Default", new List<int> { -5 }));
        Assert.Equal(new[] { u1.id.Value, u2.id.Value }, party.worldPartyUnitEids.Value);
        Assert.True(party.worldPartyInitState.Value);

        Assert.True(W.CutMembers("Default", new List<int> { u1.id.Value }));
        Assert.Equal(new[] { -1, u2.id.Value }, party.worldPartyUnitEids.Value);
        Assert.True(TestSession.Frames(() => Sent("party/setUnits").Length > 0), "party/setUnits was not sent");
        Assert.Equal(new[] { "", "u2" }, Assert.Single(Sent("party/setUnits"))["unitGuids"].AsArray().Select(g => (string)g));
    }

    // J20/J29: a unit's or relic's lock and a unit's "new" mark change at once and are sent only when they change,
    // and only for the units that carried the mark
    [Fact]
    public void LockAndNewMarksAreSentOnlyWhenTheyChange()
    {
        var relic = W.CreateEntity();
        relic.AddWorldRelicGuid("r1");
        relic.AddWorldConfLocked(true);
        var u1 = Unit("u1", "U1");
        var u2 = WI.CreateWorldInstUserUnit(new FF.Res.Unit
        {
            meta = new FF.Res.Unit.Meta { guid = "u2", typeID = "U2" }, growth = new FF.Res.Unit.Growth { level = 1 },
            conf = new FF.Res.Unit.Conf { newAdded = true },
        });

        W.SetUnitLocked("u1", false);
        W.SetUnitLocked("u1", true);
        W.UnsetNewAddedForUnits(new List<string> { "u1", "u2" });
        W.SetRelicLocked("r1", true);
        W.SetRelicLocked("r1", false);

        Assert.True(u1.worldConfLocked.Value);
        Assert.False(u2.worldConfNewAdded.Value);
        Assert.True(TestSession.Frames(() => Sent("unit/unsetNewAdded").Length > 0), "unit/unsetNewAdded was not sent");
        var locked = Assert.Single(Sent("unit/setUnitLocked"));
        Assert.Equal(("u1", true), ((string)locked["unitGuid"], (bool)locked["locked"]));
        Assert.Equal(new[] { "u2" }, Assert.Single(Sent("unit/unsetNewAdded"))["unitGuids"].AsArray().Select(g => (string)g));
        Assert.False(relic.worldConfLocked.Value);
        Assert.True(TestSession.Frames(() => Sent("gallery/setRelicLocked").Length > 0), "gallery/setRelicLocked was not sent");
        Assert.False((bool)Assert.Single(Sent("gallery/setRelicLocked"))["locked"]);
    }

    // J20/J23: the player's "no recruit confirm" setting changes at once and is sent only when it changes; with it
    // on, a recruit that costs currency draws without the confirm popup
    [Fact]
    public void WithTheNoConfirmSettingACurrencyRecruitDrawsAtOnce()
    {
        const string key = "ucfg#b#no_gacha_recruit_confirm_popup";
        W.SetUserConfigBool(key, false);
        W.SetUserConfigBool(key, true);
        var bridge = new UI.Village.TrainStation.TrainStationGachaBridge();
        bridge.Initialize(_loading, null, null);
        bridge.UpdateGachaInfos(GameEnums.ETrainType.NORMAL_TRAIN, UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, null,
            Contexts.GameData.Get<GameData.JsonObject.GachaMenu>("GM1"), Contexts.GameData.Get<GameData.JsonObject.GachaRun>("GR1"), FF.Types.Valu.ValuObj.CreateValuCRN(CrnType.diamond, 100), 1);
        List<FF.Res.AddValuResult> results = null;

        bridge.TryOpenRecruitPopup(UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, false, r => results = r);

        Assert.True(TestSession.Frames(() => results != null), "gacha/gachaV4 was not answered");
        Assert.True(W.GetUserConfigBoolValue(key));
        var sent = Assert.Single(Sent("player/setConfigBool"));
        Assert.Equal((key, true), ((string)sent["ucfgKey"], (bool)sent["valBool"]));
    }

    // J23: a second recruit press within the cooldown draws nothing
    [Fact]
    public void ARecruitPressDuringTheCooldownDrawsNothing()
    {
        var bridge = new UI.Village.TrainStation.TrainStationGachaBridge();
        bridge.Initialize(_loading, null, null);
        bridge.UpdateGachaInfos(GameEnums.ETrainType.NORMAL_TRAIN, UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, null,
            Contexts.GameData.Get<GameData.JsonObject.GachaMenu>("GM1"), Contexts.GameData.Get<GameData.JsonObject.GachaRun>("GR1"), FF.Types.Valu.ValuObj.CreateValuITM("I2", 1), 1);
        int answers = 0;

        bridge.TryOpenRecruitPopup(UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, false, r => answers++);
        bridge.TryOpenRecruitPopup(UI.Village.TrainStation.ETrainStationGachaButtonType.GACHA_ONE_TIME, false, r => answers++);

        Assert.True(TestSession.Frames(() => answers > 0), "gacha/gachaV4 was not answered");
        HostLoop.RunFrames(3);
        Assert.Equal(1, answers);
        Assert.Single(Sent("gacha/gachaV4"));
    }

    // J24 and every answer's changes: a claimed pass reward marks the pass the answer names, and the answer's
    // currency and item changes go to the log server (gold as common_gamemoney, items as item)
    [Fact]
    public void AClaimedPassIsMarkedAndItsSpendingLogged()
    {
        FF.Res.ShopClaimPass got = null;

        W.CallShopClaimPass(1, "open1", GameEnums.ShopPassRewardType.Free, r => got = r, fec => throw new Xunit.Sdk.XunitException(fec));

        Assert.True(TestSession.Frames(() => got != null), "shop/claimPass was not answered");
        Assert.Equal(0, (int)Assert.Single(Sent("shop/claimPass"))["rewardNo"]);
        Assert.True(W.IsShopPassRewardTaken(7, "open1", 1, GameEnums.ShopPassRewardType.Free));
        Assert.False(W.IsShopPassRewardTaken(7, "open1", 1, GameEnums.ShopPassRewardType.Paid));
        Assert.True(TestSession.Frames(() => S.Server.Logs.Any(l => l.Contains("\"name\":\"common_gamemoney\"") && l.Contains("\"name\":\"item\""))),
            "the spending was not logged: " + string.Join("\n", S.Server.Logs));
    }
}

// The same jobs against a server that answers otherwise (data/outgame/other): refusals, and a market set that is
// not refreshed.
[Collection("Engine")]
public class OutGameOtherAnswersTests : OutGameFixture
{
    public OutGameOtherAnswersTests() : base(Path.Combine("outgame", "other")) { }

    // J22/J24/J28/J29: a refused call changes nothing in the world, its loading UI closes, the equip popup stays
    // open, a refused market buy says so in a toast, and the callers that take a failure get the server's code
    [Fact]
    public void ARefusedCallLeavesTheWorldAsItWas()
    {
        var unit = Unit("u1", "U1");
        var gear = WI.CreateWorldInstGear(new FF.Res.Gear { typeID = "G1", guid = "g1" }, true);
        var equip = Popup<UI.EquipSelect.UIGearEquipSelectPopup>();
        Set(equip, "m_nUnitEntityID", unit.id.Value);
        Set(equip, "m_eGearPart", GameEnums.GearPart.GA);
        Set(equip, "m_kFindSortHelper", new UI.EquipSelect.GearOrColdGearFindSortHelper());
        W.ReplaceWorldColBookUnitOpenReward(new HashSet<string>());
        var book = Popup<UI.CollectBook.UICollectBookUnitCardDetailInfoPopup>();
        Set(book, "m_kUnitInfo", Contexts.GameData.GetUnit("U1"));
        W.CreateMarketPrds(new[] { new FF.Res.Market.MarketPrd { guid = "mp1", msID = "MS1", mpID = "A" } });
        var market = new UI.Village.Market.MarketBuyProcessBridge();
        market.Initialize();
        Set(market, "m_strMarketProductGUID", "mp1");
        var failures = new List<string>();

        Click(equip, "OnClickEquipButton", gear.id.Value);
        market.OnClickBuyButtonByAlertPopup(null);
        Click(book, "OnClickRewardButton", "gold");
        W.CallOfficeBeginSearch(12, new List<FF.Param.OfficeBeginSearch.Info>(), r => failures.Add("ok"), failures.Add);
        W.CallShopClaimPass(1, "open1", GameEnums.ShopPassRewardType.Free, r => failures.Add("ok"), failures.Add);

        Assert.True(TestSession.Frames(() => failures.Count == 2 && !_loading.IsOpenedLoadingUIExists()), "the calls were not answered");
        Assert.Equal(new[] { "OFFICE_BUSY", "PASS_NOT_REACHED" }, failures);
        Assert.Empty(_closed);
        Assert.Equal("", unit.worldUnitGearPartGA.gearGuid);
        Assert.Equal("", gear.worldGearUnitGuid.Value);
        Assert.Empty(W.worldColBookUnitOpenReward.UnitIDs);
        Assert.Null(W.GetOfficeSearchSlot("OF1"));
        Assert.Equal(0, W.GetMarketPrdEntity("mp1").worldMarketPrdInst.Inst.boughtCnt);
        Assert.Equal("MARKET_FAILED_TO_BUY", _toast.text);
    }

    // J24: an opened market set that the server did not refresh keeps its open ID and products
    [Fact]
    public void AMarketSetTheServerDidNotRefreshKeepsItsProducts()
    {
        W.CreateMarketPrds(new[] { new FF.Res.Market.MarketPrd { guid = "mp1", msID = "MS1", mpID = "OLD" } });
        W.GetMarketSetEntity("MS1").ReplaceWorldMarketSetOpenID("open1");
        FF.Res.MarketOpenSet got = null;

        W.CallMarketOpenSet(Contexts.GameData.Get<GameData.JsonObject.MarketSet>("MS1"), "open2", r => got = r);

        Assert.True(TestSession.Frames(() => got != null), "market/openSet was not answered");
        Assert.Equal(new[] { "mp1" }, W.GetMarketPrdsOrdered("MS1").Select(e => e.worldMarketPrdGuid.Value));
        Assert.Equal("open1", W.GetMarketSetEntity("MS1").worldMarketSetOpenID.Value);
    }
}
