using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

// J11 (the idle reward and the account level-up), through a player's session against the server stand-in on
// data/upkeep. (J38-J41 act from the program's start: UpkeepLobbyTests.)
[Collection("Engine")]
public class UpkeepTests : IDisposable
{
    readonly TestSession S = new TestSession("upkeep");
    readonly Contexts C = Contexts.sharedInstance;
    World.WorldSystems _world;
    global::Start.GameTimeSystem _gameTime;
    FF.GameLog.Server.LogServer _log;
    UIIdleBattleRewardPopup _popup;

    public UpkeepTests()
    {
        // the meta services MetaSystems registers, with the game data of the download step
        C.meta.ReplaceMetaLocalConfigService(Meta.Value.Config);
        C.meta.ReplaceMetaTextService(Meta.Value.Text);
        C.meta.ReplaceMetaTimeService(Meta.Value.Time);
        C.meta.ReplaceMetaGameDataService(Meta.Value.GameData);
        // what StartInitSystem sets up before the World: the listener entity, the server and network states
        C.start.isStartListener = true;
        C.start.ReplaceStartServerState(global::Start.ServerState.READY);
        C.start.ReplaceStartNetworkStatus(false, false);
        // the log server and the chat manager beside the game server, as EntitasSystem.Start adds them
        _log = S.FFServer.gameObject.AddComponent<FF.GameLog.Server.LogServer>();
        _log.BaseURL = C.meta.LocalConfigService.LocalConfig.GetGameLogBaseURLFor(C.meta.LocalConfigService.LocalConfig.defaultServerMode);
        C.start.ReplaceStartBackendService(S.FFServer, _log, S.FFServer.gameObject.AddComponent<FENVOLIA.Backend.Chat.ChatManager>());
        _gameTime = new global::Start.GameTimeSystem(C);
        // the asset service EntitasSystem adds outside the editor, and the event bus and the sound that scene roots hold
        var assets = Made(new GameObject("Assets")).AddComponent<Meta.UnityAssetBundleService>();
        C.meta.ReplaceMetaAssetService(assets);
        Made(new GameObject("EventManager")).AddComponent<EventManager>();
        Made(UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("AudioController", typeof(Controllers.AudioController))));
    }

    readonly System.Collections.Generic.List<GameObject> _made = new System.Collections.Generic.List<GameObject>();

    GameObject Made(GameObject go)
    {
        _made.Add(go);
        return go;
    }

    public void Dispose()
    {
        if (_popup) UnityEngine.Object.Destroy(_popup.gameObject);
        HostLoop.RunFrame();
        _world?.TearDown();
        KeepFinalizersOff();
        foreach (var go in _made) UnityEngine.Object.Destroy(go);
        S.Dispose();
        // the World goes, as at the title; so do the server component and the saved server time (which only moves forward)
        C.world.Reset();
        C.start.RemoveStartBackendService();
        if (C.start.hasStartSavedTimes) C.start.RemoveStartSavedTimes();
    }

    /// <summary>The badge systems that listen on the start context take themselves off in their finalizers, which fail
    /// once that context is emptied (as the start flow test leaves it): they are not run for this test's systems.</summary>
    void KeepFinalizersOff()
    {
        var l = C.start.startListenerEntity;
        foreach (var list in new System.Collections.IEnumerable[]
        {
            l.hasStartAnyAccConnectListener ? l.startAnyAccConnectListener.value : null,
            l.hasStartContOpenAnyFeatInstKeyListener ? l.startContOpenAnyFeatInstKeyListener.value : null,
            l.hasStartContOpenAnyHashObjListener ? l.startContOpenAnyHashObjListener.value : null,
            l.hasStartContOpenAnyTimeStateListener ? l.startContOpenAnyTimeStateListener.value : null,
        })
            foreach (var o in list ?? new object[0]) GC.SuppressFinalize(o);
    }

    /// <summary>Game data as the download step builds it: the start run's tables, and the rows of data/upkeep/gd/rows.json
    /// added; the text of data/upkeep/gd/txt.json.</summary>
    static readonly Lazy<(Meta.LocalConfigService Config, Meta.TextService Text, Meta.ITimeService Time, Meta.GameDataService GameData)> Meta = new(() =>
    {
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data");
        var cli = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(HostRun.StartData, "gd", "cli", "gd1.json")));
        var rows = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(data, "upkeep", "gd", "rows.json")));
        foreach (var f in cli["fileObjs"].AsArray())
            if (rows[(string)f["name"]] is JsonArray r)
            {
                var table = (JsonObject)JsonNode.Parse((string)f["jsonstr"]);
                foreach (var row in r) table["rows"].AsArray().Add(row.DeepClone());
                f["jsonstr"] = table.ToJsonString();
            }
        var meta = Contexts.sharedInstance.meta;
        var config = new Meta.LocalConfigService();
        config.Load();
        meta.ReplaceMetaLocalConfigService(config);
        var textService = new Meta.TextService();
        meta.ReplaceMetaTextService(textService);
        var parent = new GameObject("GameDataLoader").AddComponent<Keep>();
        var service = new Meta.UnityGameDataService(true, parent);
        Contexts.sharedInstance.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        var text = JsonUtility.FromJson<global::GameData.TextData>(File.ReadAllText(Path.Combine(data, "upkeep", "gd", "txt.json")));
        service.SetupGameData(cli.ToJsonString(), "{\"fileObjs\":[]}", text, "upkeep", "en", (i, n) => { });
        Assert.True(TestSession.Frames(() => Contexts.sharedInstance.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed), "game data not built");
        UnityEngine.Object.Destroy(parent.gameObject);
        meta.ReplaceMetaGameDataService(service);
        service.SetupCache();
        textService.SetupText(text);
        return (config, textService, new Meta.UnityTimeService(), service);
    });

    public class Keep : MonoBehaviour { }

    /// <summary>player/login again, as LoginSystem takes it: the session, then the login answer for the World.</summary>
    void Login()
    {
        FF.Res.LoginRes res = null;
        S.Bare("player/login", new FF.Param.PlayerLogin { guid = S.Login.guid, accKey = S.Login.accKey, langCode = "en" }, l3 =>
        {
            res = FuncHelper.FuncResFromL3Res<FF.Res.PlayerLogin>(l3).loginRes;
            S.FFServer.SetupForSession(res.meta.guid, res.meta.sesKey, res.meta.seqNo, res.meta.lastActionDate);
        });
        C.start.ReplaceStartLoginState(global::Start.LoginState.Finished, res);
    }

    /// <summary>World.WorldSystems as EntitasSystem builds it at PrepareWorld, initialized.</summary>
    void PrepareWorld()
    {
        Login();
        HostLoop.RunFrame();
        _gameTime.Execute();
        _world = new World.WorldSystems(C, new World.Services(new World.WorldInstService(C), new World.UnitHelperService(C), new World.RelicHelperService()));
        _world.Initialize();
    }

    /// <summary>One of EntitasSystem's frames: StartSystems' game clock, then the World.</summary>
    void Frame()
    {
        _gameTime.Execute();
        _world.Execute();
        _world.Cleanup();
        HostLoop.RunFrame();
    }

    /// <summary>Frames (World and host) until the condition holds, a little apart so the stand-in's answers come in between.</summary>
    bool Frames(Func<bool> condition)
    {
        for (int i = 0; i < 2000; i++)
        {
            if (condition()) return true;
            Frame();
            System.Threading.Thread.Sleep(1);
        }
        return condition();
    }

    // ---- J11: take the idle reward and level up the account ----

    /// <summary>The idle reward popup as ProgressMapManager.OnClickRewardBox opens it (the prefab built by the engine
    /// stand-in), with the lobby's map data helper: it brings the idle stack up to date from the server.</summary>
    UIIdleBattleRewardPopup OpenIdleRewardPopup()
    {
        var popup = _popup = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("AutoHuntingRewardPopup", typeof(UIIdleBattleRewardPopup))).GetComponent<UIIdleBattleRewardPopup>();
        var helper = new UI.MainLobby.ProgressMapDataHelper();
        helper.Initialize();
        popup.Initialize(helper, 1);
        Assert.True(Frames(() => S.Sent("field/updateIdleStack").Length == 1 && !S.FFServer.IsPendingSeqNoResp()), "field/updateIdleStack was not answered");
        return popup;
    }

    [Fact]
    public void TheTakenIdleRewardStacksHeroExpThatLevelsTheAccountUp()
    {
        PrepareWorld();
        var popup = OpenIdleRewardPopup();
        popup.OnClickRewardTakeButton();
        Assert.True(Frames(() => C.world.worldHeroGrowthExpStacked.Value == 150), "field/takeIdleStack was not answered");
        Assert.Equal(5000, C.world.worldIdleStackLastStackTime.Value);
        Assert.Equal(0, (int)C.world.worldIdleStackHeroExp.Value);
        Assert.Empty(C.world.GetGroup(WorldMatcher.WorldIdleStackValu).GetEntities());

        // the level-up detector's call, and its answer handling
        Assert.True(C.world.CallLevelUpHero(res => C.world.UpdateHeroGrowth(res.heroGrowth)));
        Assert.Equal(0, C.world.worldHeroGrowthExpStacked.Value);
        Assert.True(Frames(() => C.world.worldHeroGrowthLevel.Value == 2), "field/levelUpHero was not answered");
        Assert.Equal("{\"oldLv\":1,\"newLv\":2,\"expToUse\":150}", S.Server.Calls.Single(c => c.Cmd == "field/levelUpHero").PrmFunc);
        Assert.Equal(50, C.world.worldHeroGrowthExp.Value);
    }

    [Fact]
    public void TheIdleRewardPopupShowsTheServersStackAndTakesItOncePerOpening()
    {
        PrepareWorld();
        var popup = OpenIdleRewardPopup();
        // the stack the server brought up to date replaces the login's
        Assert.Equal(5, C.world.worldIdleStackStackCount.Value);
        Assert.Equal(300, C.world.worldIdleStackStackSeconds.Value);

        popup.OnClickRewardTakeButton();
        popup.OnClickRewardTakeButton();
        Assert.True(Frames(() => C.world.worldHeroGrowthExpStacked.Value == 150), "field/takeIdleStack was not answered");
        for (int i = 0; i < 5; i++) Frame();
        Assert.Single(S.Sent("field/takeIdleStack"));
    }

    [Fact]
    public void LevelUpAsksForTheHighestLevelTheStackPaysAndNothingWithoutAStack()
    {
        PrepareWorld();
        C.world.AddHeroExpStacked(0);
        Assert.False(C.world.CallLevelUpHero(null)); // no stacked exp: no call
        Assert.False(C.world.HasHeroExpStacked());

        // level 1, exp 0: 350 pays level 1 (100) and level 2 (200), 50 is left for level 3
        C.world.AddHeroExpStacked(350);
        Assert.Equal(3, C.world.GetHeroLevelUpMaxAvail());
        // the table ends at level 3: more exp goes no higher
        C.world.AddHeroExpStacked(10000);
        Assert.Equal(3, C.world.GetHeroLevelUpMaxAvail());
        C.world.ReplaceWorldHeroGrowthExpStacked(60);
        C.world.ReplaceWorldHeroGrowthExp(30);
        Assert.False(C.world.CallLevelUpHero(null)); // 90 of 100: asked, but no level is expected
        Assert.Equal(0, C.world.worldHeroGrowthExpStacked.Value);
        Assert.True(Frames(() => S.Sent("field/levelUpHero").Length == 1 && !S.FFServer.IsPendingSeqNoResp()));
        for (int i = 0; i < 5; i++) Frame();
        Assert.Equal("{\"oldLv\":1,\"newLv\":1,\"expToUse\":60}", S.Server.Calls.Single(c => c.Cmd == "field/levelUpHero").PrmFunc);
    }
}
