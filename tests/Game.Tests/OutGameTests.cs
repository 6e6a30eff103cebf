using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J26-J29 (out-game): each job's server call through the game's own code as the UI joins it (the WorldContext call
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
}

// The same jobs against a server that answers otherwise (data/outgame/other): refusals.
[Collection("Engine")]
public class OutGameOtherAnswersTests : OutGameFixture
{
    public OutGameOtherAnswersTests() : base(Path.Combine("outgame", "other")) { }

    // J28/J29: a refused call changes nothing in the world, its loading UI closes, and the callers that take a
    // failure get the server's code
    [Fact]
    public void ARefusedCallLeavesTheWorldAsItWas()
    {
        W.ReplaceWorldColBookUnitOpenReward(new HashSet<string>());
        var book = Popup<UI.CollectBook.UICollectBookUnitCardDetailInfoPopup>();
        Set(book, "m_kUnitInfo", Contexts.GameData.GetUnit("U1"));
        var failures = new List<string>();

        Click(book, "OnClickRewardButton", "gold");
        W.CallOfficeBeginSearch(12, new List<FF.Param.OfficeBeginSearch.Info>(), r => failures.Add("ok"), failures.Add);

        Assert.True(TestSession.Frames(() => failures.Count == 1 && !_loading.IsOpenedLoadingUIExists()), "the calls were not answered");
        Assert.Equal(new[] { "OFFICE_BUSY" }, failures);
        Assert.Empty(_closed);
        Assert.Empty(W.worldColBookUnitOpenReward.UnitIDs);
        Assert.Null(W.GetOfficeSearchSlot("OF1"));
    }

}
