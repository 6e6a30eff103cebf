using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

// J38 (World.WorldSystems), J40 (the server clock, maintenance and the news ticker in FFGameServer) and J11 (the idle
// reward and the account level-up), through a player's session against the server stand-in on data/upkeep.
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
        S.Server.Maintenance = null;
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

    WorldEntity Badge(string id) => C.world.GetEntityWithWorldBadgeTargetID(id);

    // ---- J38: World upkeep systems ----

    [Fact]
    public void WorldUpkeepCountsBadgesAndFetchesTheProfilesOfFriends()
    {
        PrepareWorld();
        // the friend query that WorldInstInitSystem sends brings "pal", whose profile the social batch asks for
        Assert.True(Frames(() => C.world.GetEntityWithWorldSocialPlGaUID("pal")?.IsSocialPlInfoReady == true), "the friend's profile was not fetched");
        Assert.Equal("Pal", C.world.GetEntityWithWorldSocialPlGaUID("pal").SocialNickname);
        Assert.Single(S.Sent("social/getPlayerInfos"));
        // the mail badge counts the mail whose value is still to receive (m2 was received)
        Assert.Equal(1, Badge("c#mail#valu").worldBadgeContNum.Value);
        Assert.False(Badge("c#mail#valu").worldBadgeContDirty.Value);
    }

    [Fact]
    public void ConnTimeRunsOnlyOnALocalServerAtMostASecondAFrameAndShowsWholeSeconds()
    {
        PrepareWorld();
        Frame();
        Assert.Equal(100.5, C.world.worldConnTimeNow.Value); // a connected server keeps the login's time
        while (Time.realtimeSinceStartup < 1.5f) System.Threading.Thread.Sleep(50); // more than the cap since startup
        C.start.ReplaceStartServerState(global::Start.ServerState.Local);
        Frame();
        Assert.Equal(101.5, C.world.worldConnTimeNow.Value); // the first local frame counts from zero: capped at 1 s
        Frame();
        Assert.True(C.world.worldConnTimeToAdd.Value > 1);
        Assert.Equal(101.5, C.world.worldConnTimeNow.Value); // within the same second nothing is replaced
    }

    [Fact]
    public void BadgesAreRecountedWhenMarkedDirtyAndAlertsAndDefersGoToTheServerOnce()
    {
        PrepareWorld();
        Frame();
        Assert.Equal(1, Badge("c#mail#valu").worldBadgeContNum.Value);
        // receiving mail m1 changes its state: the mail badge is marked dirty and counted again
        C.world.GetMsgStateEntity("m1").ReplaceWorldMsgMgrMsgState(0, 60, 0);
        Frame();
        Assert.Equal(0, Badge("c#mail#valu").worldBadgeContNum.Value);

        C.world.TurnOffAlert("a#unit#new");
        C.world.TurnOffAlert("a#unit#new");
        C.world.DeferContBadge("c#mail#valu");
        C.world.DeferContBadge("c#mail#valu");
        Assert.True(Frames(() => S.Sent("badge/deferCont").Length == 1 && !S.FFServer.IsPendingSeqNoResp()));
        for (int i = 0; i < 5; i++) Frame();
        Assert.False(Badge("a#unit#new").worldBadgeAlertOn.Value);
        Assert.True(Badge("c#mail#valu").worldBadgeContDefer.Value);
        Assert.Single(S.Sent("badge/turnOff"));
        Assert.Single(S.Sent("badge/deferCont"));
    }

    [Fact]
    public void ProfilesAreAskedInOneBatchEveryThirtyOneFrames()
    {
        PrepareWorld();
        Assert.True(Frames(() => S.Sent("social/getPlayerInfos").Length == 1 && C.world.GetEntityWithWorldSocialPlGaUID("pal").IsSocialPlInfoReady));
        C.world.TriggerSocialUserQuery("stranger");
        C.world.TriggerSocialUserQuery("other");
        int frames = 0;
        Assert.True(Frames(() => { frames++; return S.FFServer.IsSendingRequest || S.Sent("social/getPlayerInfos").Length == 2; }));
        Assert.InRange(frames, 2, 32);
        int checks = 0; // frames since the call: checks - 1
        Assert.True(Frames(() => { checks++; return S.Sent("social/getPlayerInfos").Length == 2 && !S.FFServer.IsSendingRequest; }));
        Assert.Equal("{\"plGaUIDs\":[\"stranger\",\"other\"]}", S.Server.Calls.Last(c => c.Cmd == "social/getPlayerInfos").PrmFunc);
        // both went in that one call; the stand-in does not know them, so they are asked again, but only 31 frames on
        for (int i = checks - 1; i < 30; i++) Frame();
        Assert.Equal(2, S.Sent("social/getPlayerInfos").Length);
    }

    [Fact]
    public void DailyEventsCountTheirDayFromTheGameTimeEveryThirtyOneFrames()
    {
        PrepareWorld();
        Frame();
        var e = C.world.GetDailyEventEntity("d1");
        e.worldEventMgrDailyEvent.Value.startDayTime = C.start.startGameTime.Value - 86400 - 60; // a day and a minute ago
        var today = e.worldEventMgrDailyEventToday.Value;
        for (int i = 0; i < 30; i++) Frame();
        Assert.Equal(today, e.worldEventMgrDailyEventToday.Value);
        Frame();
        Assert.Equal(2, e.worldEventMgrDailyEventToday.Value);
    }

    // ---- J40: server clock, maintenance and news ticker ----

    static double Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;

    int _answers;

    /// <summary>A sequenced call of the session, answered or not once the frames run; true when it was answered.</summary>
    bool Call(bool wait = true)
    {
        int answers = _answers;
        S.FFServer.CallSeqNoAPI("friend/queryFriends", new FF.Param.FriendQueryFriends(), _ => _answers++, _ => _answers++);
        return wait && TestSession.Frames(() => _answers > answers);
    }

    [Fact]
    public void AnswersSetTheServerClockTheGameTimeAndTheNewsTickerOnce()
    {
        PrepareWorld(); // the login answer gives the player's time slip (3600 s)
        Assert.True(Call());
        // the news came with the session's first answer, each message as often as it says (0: once); the answers
        // after it carried the sync time back, and no message again
        Assert.Equal(new[] { "Welcome", "Event", "Event" }, C.world.worldIdleStackMarqueeQueue.marQueeQueue);
        Assert.Equal(100, C.world.worldIdleStackLastMarqueeTime.syncTime);

        var estimated = C.start.startEstimatedServerTime.Value;
        System.Threading.Thread.Sleep(20);
        Frame(); // FFGameServer.Update moves the estimate on with real time
        _gameTime.Execute();
        Assert.True(C.start.startEstimatedServerTime.Value > estimated);
        Assert.InRange(C.start.startEstimatedServerTime.Value, Now - 5, Now + 1);
        Assert.Equal(C.start.startEstimatedServerTime.Value + 3600, C.start.startGameTime.Value);
    }

    [Fact]
    public void TheServerClockOnlyMovesForwardAndGameTimeRunsOnlyOnAReadyServer()
    {
        var saved = C.start.startSavedTimes.Server;
        S.Server.ClockOffset = -3600;
        Assert.True(Call());
        Assert.Equal(saved, C.start.startSavedTimes.Server);
        S.Server.ClockOffset = 3600;
        Assert.True(Call());
        Assert.InRange(C.start.startSavedTimes.Server, saved + 3500, Now + 3601);
        HostLoop.RunFrame();
        _gameTime.Execute();
        var gameTime = C.start.startGameTime.Value;
        Assert.True(gameTime > saved + 3500);

        C.start.ReplaceStartServerState(global::Start.ServerState.Local);
        System.Threading.Thread.Sleep(20);
        HostLoop.RunFrame();
        _gameTime.Execute();
        Assert.Equal(gameTime, C.start.startGameTime.Value);
    }

    [Fact]
    public void ThePlanAndItsOperasAreKeptCleanedOfTestAndBotEntries()
    {
        // the session's first answer brought the plan (the session's server is not a test server)
        var hash = S.FFServer.GetGameOperaHashFor(Now);
        Assert.Equal("op1", hash);
        var opera = S.FFServer.GetGameOpera(hash);
        Assert.Equal("op1", opera.meta.hash);
        Assert.Equal(new[] { "ev1" }, opera.ContOpen.Select(co => co.instID));
        Assert.Equal(new[] { "m1" }, opera.MsgCont.Select(mc => mc.id));
        Assert.Equal("opc1", S.FFServer.OperaPatchHash);
        Assert.Null(S.FFServer.GetGameOpera("other"));
    }

    /// <summary>The system popup as GlobalUI.Initialize builds it (GlobalUI as the host builds Launch1Scene's root).</summary>
    UI.SystemPopup Popups()
    {
        Made(UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("GlobalUI", typeof(GlobalUI)))).GetComponent<GlobalUI>().Initialize();
        return UI.SystemPopup.Instance;
    }

    [Fact]
    public void UnderMaintenanceACallGetsOneMaintenancePopupInThePlayersLanguageAndNoAnswer()
    {
        var popups = Popups();
        string feedback = null;
        S.FFServer.OnL1ErrorUserFeedback.AddListener(t => feedback = t);
        var lc = C.meta.LocalConfigService.GetLanguageCode();
        var end = Math.Floor(Now) + 3600;
        S.Server.Maintenance = (JsonObject)JsonNode.Parse($"{{\"localMsgs\":[{{\"lc\":\"xx\",\"msg\":\"OTHER\"}},{{\"lc\":\"{lc}\",\"msg\":\"MAINTN_TONIGHT\"}}],\"endDateT\":{end}}}");

        Call(false);
        Assert.True(TestSession.Frames(() => popups.IsPopupOn));
        Assert.Equal(1, popups.PopupBase.childCount);
        var popup = popups.PopupBase.GetChild(0).GetComponent<UI.Popup.ServerCheckPopup>();
        Assert.Equal("Maintenance", popup.textTitle.text.text);
        Assert.Equal("Back at nine", popup.textDesc.text.text);
        Assert.StartsWith("00:59:", popup.textTimeLeft.text.text);

        // a second refusal while the popup is up opens no other
        S.FFServer.CallBareAPI("meta/queryStatus", new FuncParam(), _ => _answers++, _ => _answers++);
        Assert.True(TestSession.Frames(() => S.Sent("meta/queryStatus").Length == 1 && !S.FFServer.IsSendingRequest));
        HostLoop.RunFrames(3);
        Assert.Equal(1, popups.PopupBase.childCount);
        Assert.Null(feedback);
        popup.OnClose(); // the player closes it: the game hears of it
        Assert.Equal(0, popups.PopupBase.childCount);
        Assert.Equal("UNDER_MAINTN", feedback);
        Assert.Equal(0, _answers); // the refused calls are not answered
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
