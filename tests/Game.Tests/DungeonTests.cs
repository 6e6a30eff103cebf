using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Entitas;
using FENVOLIA.Backend;
using GameEnums;
using UnityEngine;
using Xunit;

// J12-J17, J19: the battle modes' start and finish calls through the game's own code, against the server stand-in
// (data/dungeons): the WorldContext wrappers and the input and state-transition systems that send them, then
// BattleManagerContext.BattleStart/BattleFinish and what they leave in the world and battle-manager contexts.
[Collection("Engine")]
public class DungeonTests : IDisposable, IBtlMgrEventAnyIdleBattleTeardownedListener
{
    TestSession S = new TestSession("dungeons");
    FF.GameLog.Server.LogServer Log;
    readonly List<string> Lines = new List<string>();
    Application.LogCallback Keep;
    HashSet<IEntity> Before;
    bool HadTimeService;
    static Meta.UnityGameDataService Data;

    public DungeonTests()
    {
        try { Setup(); } catch { S.Dispose(); throw; }
    }

    void Setup()
    {
        var c = Contexts.sharedInstance;
        Before = new HashSet<IEntity>(All());
        Keep = (text, stack, type) => { lock (Lines) Lines.Add(text); };
        Application.logMessageReceived += Keep;
        var config = new Meta.LocalConfigService();
        config.Load();
        Log = new GameObject("LogServer").AddComponent<FF.GameLog.Server.LogServer>();
        Log.BaseURL = config.LocalConfig.GetGameLogBaseURLFor(config.LocalConfig.defaultServerMode);
        c.start.ReplaceStartBackendService(S.FFServer, Log, null);
        new Meta.RegisterGameDataServiceSystem(c, GameData()).Initialize();
        // the world's services as EntitasSystem registers them, and the user parties the login builds
        new World.ServiceRegistrationSystem(c, new World.Services(new World.WorldInstService(c), new World.UnitHelperService(c), new World.RelicHelperService())).Initialize();
        foreach (var party in new[] { PartyType.IncidentDps, PartyType.Abyss, PartyType.Nightmare, PartyType.Clash })
            Contexts.WorldInstService.CreateWorldInstUserParty(party.ToString(), null, false);
        Contexts.World.ReplaceWorldInfiDgnAbyssBuff(new List<FF.Res.RoomMgr.InfiDgn.Buff>());
        HadTimeService = c.meta.hasMetaTimeService;
        if (!HadTimeService) new Meta.RegisterTimeServiceSystem(c, new Meta.UnityTimeService()).Initialize();
        // the battles' contexts as BattleSystems and BattleManagerSystems name them, and the idle battle's state
        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            if (!Contexts.Battle(name).hasBattleName) new Battle.BattleInitSystem(Contexts.Battle(name), name);
            if (!Contexts.BattleManager(name).hasBattleName) new BattleManagerInitSystem(Contexts.BattleManager(name), name);
        }
        Contexts.BattleManager("IdleBattle").isBtlMgrState = true;
    }

    public void Dispose()
    {
        var c = Contexts.sharedInstance;
        Application.logMessageReceived -= Keep;
        foreach (var e in All().Where(e => !Before.Contains(e)).ToArray())
            ((Entity)e).Destroy();
        c.meta.RemoveMetaGameDataService();
        if (!HadTimeService) c.meta.RemoveMetaTimeService();
        S.Dispose();
        UnityEngine.Object.Destroy(Log.gameObject);
        HostLoop.RunFrame();
    }

    public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity) { }

    static IEnumerable<IEntity> All()
    {
        var c = Contexts.sharedInstance;
        return c.world.GetEntities().Cast<IEntity>().Concat(c.input.GetEntities())
            .Concat(c.battles.Values.SelectMany(b => b.GetEntities())).Concat(c.battleManagers.Values.SelectMany(b => b.GetEntities()));
    }

    /// <summary>The start run's game-data tables (stubs/GameServer/data/start/gd) with the rows of data/dungeons/gd.json in place of theirs,
    /// built once by UnityGameDataService and set up by SetupCache, as StartInitSystem does after the GD download.</summary>
    static Meta.UnityGameDataService GameData()
    {
        if (Data != null) return Data;
        var cli = TestRun.StartGameDataWith(Path.Combine("dungeons", "gd.json"));

        var c = Contexts.sharedInstance;
        var parent = new GameObject("EntitasSystem").AddComponent<GameDataSetupTests.Parent>();
        var service = new Meta.UnityGameDataService(true, parent);
        c.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        service.SetupGameData(cli, "{\"fileObjs\":[]}", JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "dungeons1", "zh-Hans", (i, n) => { });
        Assert.True(TestSession.Frames(() => c.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed), "the game data was not built");
        UnityEngine.Object.Destroy(parent.gameObject);

        bool hadConfig = c.meta.hasMetaLocalConfigService;
        if (!hadConfig)
        {
            var config = new Meta.LocalConfigService();
            config.Load();
            new Meta.RegisterLocalConfigServiceSystem(c, config).Initialize();
        }
        new Meta.RegisterGameDataServiceSystem(c, service).Initialize();
        service.SetupCache();
        if (!hadConfig) c.meta.RemoveMetaLocalConfigService();
        return Data = service;
    }

    /// <summary>The session anew on data/dungeons/closed, whose start calls answer CONTOPEN_INVALID (the rest NO_DATA).</summary>
    void Closed()
    {
        S.Dispose();
        S = new TestSession("dungeons/closed");
        Contexts.sharedInstance.start.ReplaceStartBackendService(S.FFServer, Log, null);
    }

    /// <summary>A start call as the mode's lobby sends it (AbyssLobby, ClashDungeonLobby: MonoBehaviours whose state the
    /// test cannot give): through the game server's SeqNo queue, the answer decoded by FuncHelper.</summary>
    static TRes Call<TPrm, TRes>(string cmd, TPrm prm) where TPrm : FuncParam where TRes : FF.FuncResBase
    {
        TRes res = null;
        Contexts.Start.Server.CallSeqNoAPI(cmd, prm, l3 => res = l3.FuncResFromL3Res<TRes>());
        Assert.True(TestSession.Frames(() => res != null), cmd + " was not answered");
        return res;
    }

    /// <summary>The battle as its Ready state leaves it for the finish systems: its services (ServiceRegistrationSystem),
    /// the user team's field decks, the time limit and the wave.</summary>
    static BattleManagerContext InBattle(string name, int wave = 1)
    {
        var battle = Contexts.Battle(name);
        new Battle.ServiceRegistrationSystem(battle).Initialize();
        foreach (var inField in new[] { true, false })
        {
            var deck = battle.CreateEntity();
            if (inField) deck.AddBattleDeckInFieldUnits(new List<int>()); else deck.AddBattleDeckOutFieldUnits(new List<int>());
            deck.AddBattleTeam(TeamType.User);
            deck.isDontDestroyOnReset = true;
        }
        var bm = Contexts.BattleManager(name);
        bm.isBtlMgrState = true;
        bm.ReplaceBtlMgrTimeLimitInitial(180f);
        bm.ReplaceBtlMgrTimeLimit(42.5f);
        bm.ReplaceBtlMgrWave(1, wave, null);
        return bm;
    }

    /// <summary>The state left as BattleStateTransitionDelaySystem leaves it once the delay has run out; the mode's
    /// transition system (made before, so its collector sees it) sends the finish, and BattleFinish keeps the answer.</summary>
    static BtlMgr.EntryBattleFinishedResComponent Leave(BattleManagerContext bm, ReactiveSystem<BattleManagerEntity> system, BattleState from, BattleState to)
    {
        bm.btlMgrStateEntity.ReplaceBtlMgrStateTransition(from, to, 0f);
        system.Execute();
        Assert.True(TestSession.Frames(() => bm.hasBtlMgrEntryBattleFinishedRes), "the finish was not answered");
        return bm.btlMgrEntryBattleFinishedRes;
    }

    bool Logged(string line) { lock (Lines) return Lines.Contains(line); }

    static string[] Proxied() => Contexts.World.GetGroup(WorldMatcher.WorldProxyServerResp).GetEntities().Select(e => e.worldProxyServerResp.ApiCmd).ToArray();

    void AssertStarted(string battle, string roomID)
    {
        Assert.Equal(battle, Contexts.World.worldEntryBattleStatus.BattleName);
        Assert.Equal(roomID, Contexts.World.worldEntryBattleStatus.BattleID);
        Assert.Equal(roomID, (string)Contexts.BattleManager(battle).btlMgrRoomInfo.RoomID);
        // the idle battle is torn down (Winning -> Loading) with this caller waiting for it
        var idle = Contexts.BattleManager("IdleBattle");
        Assert.Equal(BattleState.Winning, idle.btlMgrStateTransition.TransitFrom);
        Assert.Equal(BattleState.Loading, idle.btlMgrStateTransition.TransitTo);
        Assert.Contains(this, idle.btlMgrListenerUIEntity.btlMgrEventAnyIdleBattleTeardownedListener.value);
    }

    [Fact] // J12
    public void ArenaStartRecordsTheMatchAndAVictoryFinishesIt()
    {
        var system = new FFInput.ArenaBattleStartSystem(Contexts.sharedInstance);
        Contexts.Input.CreateEntity().AddFFInputArenaBattleStart("go1", "arena_o1", "rival"); // ArenaManager.OnBattleStartPressed
        system.Execute();
        Assert.True(TestSession.Frames(() => Proxied().Contains("arena/startBattle")), "arena/startBattle was not answered");
        Assert.Equal("ab1", Contexts.World.worldEntryBattleStatus.BattleID);
        var info = Contexts.BattleManager("ArenaBattle").btlMgrArenaInfo;
        Assert.Equal(("ab1", "arena_o1", "rival"), (info.BattleID, info.OpenID, info.OthPlGaUID));

        var bm = InBattle("ArenaBattle");
        Assert.Equal("arena/finishBattle", Leave(bm, new ArenaBattleStateVictoryTransitionOnExitSystem(bm), BattleState.Victory, BattleState.Reset).ApiCmd);
    }

    [Fact] // J13
    public void IncidentBattleStartsOnItsOpenIDAndItsFinishIsLogged()
    {
        FF.Res.TDIncidentStartBattle res = null;
        UI.ContTest.FuncDispatcher.Inst.IncidentStartBattle("inc_o1", null, l3 => res = l3.FuncResFromL3Res<FF.Res.TDIncidentStartBattle>());
        Assert.True(TestSession.Frames(() => res != null), "tdIncident/startBattle was not answered");
        Contexts.BattleManager("IncidentGoldBattle").BattleStart("IncidentGoldBattle", res, "inc_o1", this); // as IncidentDungeonLobby
        AssertStarted("IncidentGoldBattle", "R_INC");
        var bm = Contexts.BattleManager("IncidentGoldBattle");
        Assert.Equal("inc_o1", (string)bm.btlMgrEntryBattleOperaInfo.OpenID);
        Assert.True(Logged("GameLog.LogServer: SendLog incident_start"));

        InBattle("IncidentGoldBattle");
        var finished = Leave(bm, new IncidentBattleStateVictoryTransitionOnExitSystem(bm), BattleState.Victory, BattleState.Reset);
        Assert.Equal("tdIncident/finishBattle", finished.ApiCmd);
        Assert.Equal(2, ((FF.Res.TDIncidentFinishBattle)finished.Res).countLeft);
        Assert.True(Logged("GameLog.LogServer: SendLog incident_finish"));
    }

    [Fact] // J14
    public void AbyssVictoryFinishesTheFloorWithItsLevelForTheBattleUI()
    {
        Contexts.World.ReplaceWorldInfiDgnAbyss(2, 4);
        var res = Call<FF.Param.InfiDgnStartBattle, FF.Res.InfiDgnStartBattle>("infidgn/startBattle", new FF.Param.InfiDgnStartBattle { abyssNo = 2, level = 5 });
        var bm = Contexts.BattleManager("AbyssBattle");
        bm.BattleStart("AbyssBattle", res, null, this);
        AssertStarted("AbyssBattle", "R_ABY");
        Assert.Equal(5, (int)bm.btlMgrRoomInfo.RoomLevel);

        InBattle("AbyssBattle");
        var finished = Leave(bm, new AbyssBattleStateVictoryTransitionOnExitSystem(bm), BattleState.Victory, BattleState.Reset);
        Assert.Equal("infidgn/finishBattleV2", finished.ApiCmd);
        Assert.Equal(5, ((FF.Res.InfiDgnFinishBattle)finished.Res).roomLevel);
        Assert.Contains("infidgn/finishBattleV2", Proxied()); // what AbyssBattleUI waits for
    }

    [Fact] // J15
    public void NightmareStageMapsToItsGroupsRoomAndTheFinishReplacesTheNightmare()
    {
        Contexts.World.ReplaceWorldNightmareNightmare(new FF.Res.RoomMgr.Nightmare { openID = "nm1", setID = "NS1", clearStage = 2 });
        FF.Res.TDNightmareStart res = null;
        UI.ContTest.F2L3FT.L3_tdNightmare_start(l3 => res = l3.FuncResFromL3Res<FF.Res.TDNightmareStart>());
        Assert.True(TestSession.Frames(() => res != null), "tdNightmare/start was not answered");
        var bm = Contexts.BattleManager("NightmareBattle");
        bm.BattleStart("NightmareBattle", res, "nm1", this);
        // stage 3 at two rooms a group: the second group's first room
        AssertStarted("NightmareBattle", "R_NM3");

        InBattle("NightmareBattle");
        var finished = Leave(bm, new NightmareBattleStateVictoryTransitionOnExitSystem(bm), BattleState.Victory, BattleState.Reset);
        Assert.Equal("tdNightmare/finish", finished.ApiCmd);
        Assert.Equal(4, Contexts.World.GetNightmareNextStage());
        Assert.True(Logged("GameLog.LogServer: SendLog nightmare_finish"));
    }

    [Fact] // J16
    public void ClashStartsInItsGameDataRoomAndTheTeardownHandsTheFinishToTheUI()
    {
        bool opened = false;
        Contexts.World.CallOpenAssaultIfNotYet("RAC1", "ac1", () => opened = true);
        Assert.True(TestSession.Frames(() => opened), "tdAssaultClash/openAssault was not answered");
        Assert.Equal(2L, Contexts.World.GetRoomAssaultClashEntity("RAC1").GetRacSelVal("ac1"));

        var res = Call<FF.Param.TDACStartClash, FF.Res.TDACStartClash>("tdAssaultClash/startClash", new FF.Param.TDACStartClash { openID = "ac1" });
        var bm = Contexts.BattleManager("ClashBattle");
        bm.BattleStart("ClashBattle", res, null, this);
        AssertStarted("ClashBattle", "R_CLASH");
        Assert.Equal("ac1", (string)bm.btlMgrEntryBattleOperaInfo.OpenID);

        InBattle("ClashBattle");
        Assert.Equal("tdAssaultClash/finishClash", Leave(bm, new ClashBattleStateVictoryTransitionOnExitSystem(bm), BattleState.Victory, BattleState.Reset).ApiCmd);
        var teardown = new RoomTypeBattleStateTeardownSystem(bm);
        bm.btlMgrStateEntity.isBtlMgrStateTeardown = true;
        teardown.Execute();
        Assert.Contains("tdAssaultClash/finishClash", Proxied()); // what ClashBattleUI waits for
        Assert.False(Contexts.World.hasWorldEntryBattleStatus);
    }

    [Fact] // J17
    public void EclipseStartsOnItsGradesRoomAndADefeatFinishesItWithTheUserDecksReset()
    {
        Contexts.World._SetCrnBaseForWIService(CrnType.crystal, 2, 0, 0); // the moon stones (ECLIPSE_MOON_STONE_ID/COUNT)
        var bm = Contexts.BattleManager("EclipseBattle");
        bool started = false;
        Contexts.World.CallEclipseStart(GradeName.Rare, false, res => { bm.BattleStart("EclipseBattle", res, null, this); started = true; }, fec => { });
        Assert.True(TestSession.Frames(() => started), "tdEclipse/startEclipse was not answered");
        AssertStarted("EclipseBattle", "R_ECL");
        Assert.Equal("ecl_s1", (string)bm.btlMgrEntryBattleOperaInfo.OpenID);

        InBattle("EclipseBattle", wave: 4);
        Assert.Equal("tdEclipse/finishEclipse", Leave(bm, new EclipseBattleStateDefeatTransitionOnExitSystem(bm), BattleState.Defeat, BattleState.Reset).ApiCmd);
        Assert.Null(Contexts.Battle("EclipseBattle").LogicService.GetInFieldUnitsEntity(TeamType.User));
    }

    [Fact] // J19
    public void TestResetOfAssaultClashClearsTheCountsOfItsOpenID()
    {
        Contexts.World.SetRacSelVal("RAC1", "ac1", 2);
        Contexts.World.SetRacClashCleared("RAC1", "ac1");
        bool reset = false;
        Contexts.World.CallTestResetAssaultClash("RAC1", "ac1", () => reset = true);
        Assert.True(TestSession.Frames(() => reset), "tdAssaultClash/test_resetStates was not answered");
        Assert.False(Contexts.World.IsRacClashCleared("RAC1", "ac1"));
        Assert.False(Contexts.World.IsRacAssaultSelValSet("RAC1", "ac1"));
    }

    [Fact]
    public void AssaultIsOpenedOncePerOpenIDAndTheCallbackThenRunsAtOnce()
    {
        Contexts.World.SetRacSelVal("RAC1", "ac1", 3);
        bool called = false;
        Contexts.World.CallOpenAssaultIfNotYet("RAC1", "ac1", () => called = true);
        Assert.True(called);
        Assert.Empty(S.Sent("tdAssaultClash/openAssault"));

        // a new open ID has no selected value yet, so it is asked for
        called = false;
        Contexts.World.CallOpenAssaultIfNotYet("RAC1", "ac2", () => called = true);
        Assert.False(called);
        Assert.True(TestSession.Frames(() => called), "tdAssaultClash/openAssault was not answered");
        Assert.Equal(2L, Contexts.World.GetRoomAssaultClashEntity("RAC1").GetRacSelVal("ac2"));
        Assert.Equal(0L, Contexts.World.GetRoomAssaultClashEntity("RAC1").GetRacSelVal("ac1"));
    }

    [Fact]
    public void AbyssDefeatFinishesAFloorAboveTheReachedOneAndResetsOnAnyOther()
    {
        Contexts.World.ReplaceWorldInfiDgnAbyss(2, 4);
        var bm = InBattle("AbyssBattle");
        var system = new AbyssBattleStateDefeatTransitionOnExitSystem(bm);
        bm.ReplaceBtlMgrRoomInfo("R_ABY", 0, 4, null);
        Assert.Equal("infiDgn/resetInfiDgn", Leave(bm, system, BattleState.Defeat, BattleState.Reset).ApiCmd);
        bm.RemoveBtlMgrEntryBattleFinishedRes(); // as the teardown does
        bm.ReplaceBtlMgrRoomInfo("R_ABY", 0, 5, null);
        Assert.Equal("infiDgn/finishInfiDgn", Leave(bm, system, BattleState.Defeat, BattleState.Reset).ApiCmd);
    }

    [Fact]
    public void EclipseStartNeedsItsStonesAndOnlyAClosedContentReachesTheFailureCallback()
    {
        Contexts.World._SetCrnBaseForWIService(CrnType.crystal, 1, 0, 0);
        Assert.Equal("Not enough MoonStone for eclipse", Assert.Throws<FFException>(() => Contexts.World.CallEclipseStart(GradeName.Rare, false, res => { }, fec => { })).Message);
        // clearing at once takes the grade's AutoClearWaveCount of ECLIPSE_AUTO_CLEAR_ITEM_ID
        Contexts.World._SetCrnBaseForWIService(CrnType.crystal, 2, 0, 0);
        Contexts.World._SetCrnBaseForWIService(CrnType.essence, 1, 0, 0);
        Assert.Equal("Not enough AutoClear Item for eclipse", Assert.Throws<FFException>(() => Contexts.World.CallEclipseStart(GradeName.Rare, true, res => { }, fec => { })).Message);
        HostLoop.RunFrames(3);
        Assert.Empty(S.Sent("tdEclipse/startEclipse"));

        Closed();
        Contexts.World._SetCrnBaseForWIService(CrnType.crystal, 2, 0, 0);
        var got = new List<string>();
        Contexts.World.CallEclipseStart(GradeName.Rare, false, res => got.Add("ok"), fec => got.Add(fec));
        Assert.True(TestSession.Frames(() => got.Count == 1), "tdEclipse/startEclipse was not answered");
        Assert.Equal(new[] { "CONTOPEN_INVALID" }, got);

        // any other error (here NO_DATA) calls neither
        got.Clear();
        Contexts.World.CallEclipseFinish(3, res => got.Add("ok"), fec => got.Add(fec));
        Assert.True(TestSession.Frames(() => S.Sent("tdEclipse/finishEclipse").Length == 1));
        HostLoop.RunFrames(10);
        Assert.Empty(got);
    }

    [Fact]
    public void ArenaStartOnAClosedContentIsStillRecordedAndAnIncidentFinishThatFailsIsKeptUnlogged()
    {
        Closed();
        var system = new FFInput.ArenaBattleStartSystem(Contexts.sharedInstance);
        Contexts.Input.CreateEntity().AddFFInputArenaBattleStart("go1", "arena_o1", "rival");
        system.Execute();
        Assert.True(TestSession.Frames(() => Proxied().Contains("arena/startBattle")), "arena/startBattle was not answered");
        Assert.Equal("ab2", Contexts.World.worldEntryBattleStatus.BattleID);

        var bm = InBattle("IncidentGoldBattle");
        bm.ReplaceBtlMgrEntryBattleOperaInfo("inc_o1", -1);
        var finished = Leave(bm, new IncidentBattleStateVictoryTransitionOnExitSystem(bm), BattleState.Victory, BattleState.Reset);
        Assert.Equal("NO_DATA", finished.Res.fec);
        Assert.False(Logged("GameLog.LogServer: SendLog incident_finish"));
    }
}
