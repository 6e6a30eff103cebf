using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entitas;
using FF;
using GameEnums;
using UI;
using UnityEngine;
using Xunit;

// J10 (the main field battle) and J18 (a battle story), through the game's own code: the zone popup's start call
// (ZoneEnterPopup → field/startBattle → BattleManagerContext.BattleStart), the idle battle's teardown and the
// "MainBattle" status event, then the battle's systems as EntitasSystem builds and activates them (BattleManagerSystems,
// Battle.BattleSystems), run a frame at a time, to the finish (field/finishBattle) — against the server stand-in on data/field.
[Collection("Engine")]
public class FieldBattleTests : IDisposable, IWorldAnyBattleStatusChangedEventListener, IBtlMgrAnyStateCombatListener
{
    TestSession S = new TestSession("field");
    readonly FF.GameLog.Server.LogServer _log;
    readonly GameObject _scene = new GameObject("BattleScene");
    readonly List<string> _lines = new List<string>();
    readonly Application.LogCallback _keep;
    readonly HashSet<IEntity> _before;
    readonly Systems _world;
    readonly Dictionary<string, Feature[]> _battles = new Dictionary<string, Feature[]>();
    readonly ToastMessage _toast;
    static Meta.UnityGameDataService Data;

    static readonly bool IdsSubscribed = Subscribe();
    static bool Subscribe() { Contexts.sharedInstance.SubscribeId(); return true; }

    public FieldBattleTests()
    {
        var c = Contexts.sharedInstance;
        Assert.True(IdsSubscribed);
        _before = new HashSet<IEntity>(All());
        _keep = (text, stack, type) => { lock (_lines) _lines.Add(text); };
        Application.logMessageReceived += _keep;

        AssetFactory.CustomLoader = Prefab;
        // the meta services and the log server, as EntitasSystem registers them
        var config = new Meta.LocalConfigService();
        config.Load();
        c.meta.ReplaceMetaLocalConfigService(config);
        var log = _log = _scene.AddComponent<FF.GameLog.Server.LogServer>();
        log.BaseURL = config.LocalConfig.GetGameLogBaseURLFor(config.LocalConfig.defaultServerMode);
        c.start.ReplaceStartBackendService(S.FFServer, log, null);
        var assets = _scene.AddComponent<Meta.UnityAssetBundleService>();
        var constants = new GameObject("ViewConstants");
        constants.SetActive(false);
        constants.transform.SetParent(_scene.transform);
        AssetFactory.AddFilled(constants, typeof(UnityViewConstantService));
        constants.SetActive(true);
        foreach (var register in new IInitializeSystem[] {
            new Meta.RegisterViewServiceSystem(c, new Meta.UnityViewService(c, assets)), new Meta.RegisterEntityServiceSystem(c, new Meta.BattleEntityService()),
            new Meta.RegisterTimeServiceSystem(c, new Meta.UnityTimeService()), new Meta.RegisterGameDataServiceSystem(c, GameData()),
            new Meta.RegisterTextServiceSystem(c, new Meta.TextService()), new Meta.RegisterRandomServiceSystem(c, new Meta.RandomService("IdleBattle", 1)),
            new Meta.RegisterAssetServiceSystem(c, assets), new Meta.RegisterViewConstantServiceSystem(c, constants.GetComponent<UnityViewConstantService>()) })
            register.Initialize();
        new World.ServiceRegistrationSystem(c, new World.Services(new World.WorldInstService(c), new World.UnitHelperService(c), new World.RelicHelperService())).Initialize();
        // the user's parties as the login builds them: no unit in the default party's three slots
        foreach (var party in new[] { PartyType.Default, PartyType.MainBattle })
            Contexts.WorldInstService.CreateWorldInstUserParty(party.ToString(), new List<string> { "", "", "" }, false);
        Contexts.World.ReplaceWorldMainDungeonZone(2);
        Contexts.World.isWorldListenerUI = true; // as after the login

        // BattleScene's roots: the event manager, the pools, the battle resources, the menus and toast UIBattle opens
        _scene.AddComponent<EventManager>();
        _scene.AddComponent<Controllers.AudioController>();
        _scene.AddComponent<Controllers.SDKHelper>();
        var pools = new GameObject("GameObjectPoolController");
        pools.transform.SetParent(_scene.transform);
        foreach (var battle in new[] { "IdleBattle", "EntryBattle" })
        {
            var b = new GameObject(battle);
            b.transform.SetParent(pools.transform);
            foreach (var child in new[] { "Units", "Missiles", "Effects", "UIs", "Backgrounds", "Others" })
                new GameObject(child).transform.SetParent(b.transform);
        }
        pools.AddComponent<GameObjectPoolController>();
        _scene.AddComponent<Controllers.BattleResourceManager>();
        foreach (var pool in new[] { typeof(UI.Icons.IconPool), typeof(UI.Asset.StatelessPrefabAssetPool) })
            new GameObject(pool.Name, pool).transform.SetParent(_scene.transform);
        new GameObject("GameObjectCacheLoader").AddComponent<Utilities.GameObjectCacheLoader>().transform.SetParent(_scene.transform);
        var root = new GameObject("BattleRoot");
        root.SetActive(false);
        root.transform.SetParent(_scene.transform);
        var field = new GameObject("battleFieldTransform");
        field.transform.SetParent(root.transform);
        AssetFactory.AddFilled(field, typeof(Views.BattleField));
        ((BattleRoot)AssetFactory.AddFilled(root, typeof(BattleRoot))).battleFieldTransform = field.transform;
        root.SetActive(true);
        var story = new GameObject("StoryPlayer");
        story.SetActive(false);
        story.transform.SetParent(_scene.transform);
        AssetFactory.AddFilled(story, typeof(StoryPlayer));
        story.SetActive(true);
        _scene.AddComponent<Sound.BGMPlayer>();
        var view = (Meta.UnityViewService)c.meta.ViewService;
        view.OnStartAnyLaunchState(null, global::Start.LaunchState.MainMenuViewReady); // the launch state's listener: it takes the pools then
        view.InitBattleContextListeners(); // as EntitasSystem at PlayCastle
        var main = new GameObject("MainBase");
        main.transform.SetParent(_scene.transform);
        main.AddComponent<Canvas>();
        main.AddComponent<CanvasGroup>();
        var tabs = new GameObject("MainTabToggleBar");
        tabs.SetActive(false);
        tabs.transform.SetParent(_scene.transform);
        var stack = new M2MenuUIStack(new List<MenuUI>(), main.GetComponent<Canvas>(), main.transform, Blank<UIBackground>(), tabs.AddComponent<ui.MainTabToggleBar>());
        _toast = Blank<ToastMessage>();
        UIOpener.SetOpenUIService(new M1OpenUIService(c.meta.AssetService, stack, _toast, tabs.AddComponent<UI.Tooltip.TooltipManager>(), Blank<M1LoadingUIPanel>()));

        // the battles as EntitasSystem builds them at PlayCastle (each off until its status event), and its listener
        foreach (var name in new[] { "IdleBattle", "MainBattle" })
        {
            Contexts.BattleManager(name).isBtlMgrListenerUI = true; // as InitializePlayState
            _battles[name] = new Feature[] { new BattleManagerSystems(name), new Battle.BattleSystems(name) };
            foreach (var s in _battles[name]) s.DeactivateReactiveSystems();
        }
        // the idle battle as the start run leaves it running (its state entity, services and reactive systems on)
        new Battle.BattleInitSystem(Contexts.Battle("IdleBattle"), "IdleBattle").Initialize();
        new Battle.ServiceRegistrationSystem(Contexts.Battle("IdleBattle")).Initialize();
        new BattleManagerInitSystem(Contexts.BattleManager("IdleBattle"), "IdleBattle").Initialize();
        Contexts.BattleManager("IdleBattle").isBtlMgrState = true;
        Contexts.BattleManager("IdleBattle").btlMgrStateEntity.isDontDestroyOnReset = true;
        foreach (var s in _battles["IdleBattle"]) s.ActivateReactiveSystems();
        Active["IdleBattle"] = true;
        Contexts.World.CreateEntity().AddWorldAnyBattleStatusChangedEventListener(this);
        Contexts.BattleManager("MainBattle").btlMgrListenerUIEntity.AddBtlMgrAnyStateCombatListener(this); // the main battle's Combat, as BattleUIBase hears it
        _world = new Systems().Add(new FFInput.InputSystems(c)).Add(new WorldEventSystems(Contexts.World)); // EntitasSystem.Update's input and world systems
        _scene.AddComponent<SystemsRunner>().Systems = _world;
        _scene.AddComponent<BattleRunner>().T = this;
        HostLoop.RunFrame();
    }

    public void Dispose()
    {
        var c = Contexts.sharedInstance;
        AssetFactory.CustomLoader = null;
        UIOpener.SetOpenUIService(null);
        Application.logMessageReceived -= _keep;
        foreach (var s in _battles.Values.SelectMany(f => f)) { s.DeactivateReactiveSystems(); s.TearDown(); }
        _world.DeactivateReactiveSystems();
        UnityEngine.Object.Destroy(_scene);
        foreach (var e in All().Where(e => !_before.Contains(e)).ToArray())
            if (e.isEnabled)
                try { ((Entity)e).Destroy(); }
                catch (EntitasException) { } // a unit's view unlinks once its components are gone (the idle battle's, switched on again)
        foreach (var remove in new Action[] { c.meta.RemoveMetaViewService, c.meta.RemoveMetaEntityService, c.meta.RemoveMetaTimeService, c.meta.RemoveMetaGameDataService,
            c.meta.RemoveMetaTextService, c.meta.RemoveMetaRandomService, c.meta.RemoveMetaAssetService, c.meta.RemoveMetaViewConstantService, c.meta.RemoveMetaLocalConfigService })
            remove();
        S.Dispose();
    }

    static IEnumerable<IEntity> All()
    {
        var c = Contexts.sharedInstance;
        return c.world.GetEntities().Cast<IEntity>().Concat(c.input.GetEntities())
            .Concat(c.battles.Values.SelectMany(b => b.GetEntities())).Concat(c.battleManagers.Values.SelectMany(b => b.GetEntities()));
    }

    T Blank<T>() where T : Component
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(AssetFactory.Load(typeof(T).Name, typeof(GameObject)));
        go.transform.SetParent(_scene.transform);
        return go.GetComponent<T>();
    }

    /// <summary>The host's prefab layouts (the battle masks, the unit body holder, the background), as the host run loads them.</summary>
    static readonly Func<string, Type, UnityEngine.Object> HostPrefab = HostRun.LoadPrefab;

    /// <summary>The zone popup's prefab holds a wave toggle (and its panel) per wave the popup can show.</summary>
    static UnityEngine.Object Prefab(string path, Type type)
    {
        var name = Path.GetFileNameWithoutExtension(path);
        if (type == typeof(GameObject) && name.StartsWith("StoryCh")) return AssetFactory.MakePrefab(name, typeof(Views.StoryController));
        if (type == typeof(GameObject) && name == "FieldBattle") return AssetFactory.MakePrefab(name, typeof(UI.Field.FieldBattleUI));
        if (type == typeof(GameObject) && name == "FieldBattleVictoryResult") // its effect plays on an Animator
        {
            var won = AssetFactory.MakePrefab(name, typeof(UI.Field.FieldBattleVictoryResult));
            won.GetComponent<UI.Field.FieldBattleVictoryResult>().victoryEff.AddComponent<Animator>();
            return won;
        }
        if (type == typeof(GameObject) && name == "FieldBattleDefeatResult") return AssetFactory.MakePrefab(name, typeof(BattleDefeatResultBase)); // its own class is missing
        if (type != typeof(GameObject) || !path.Contains("ZoneEnterPopup")) return HostPrefab(path, type);
        var go = AssetFactory.MakePrefab("ZoneEnterPopup", typeof(ZoneEnterPopup));
        var popup = go.GetComponent<ZoneEnterPopup>();
        popup.WaveTogglePanels = new List<GameObject>();
        popup.WaveToggles = new List<UI.ButtonComponents.BaseToggle>();
        for (int i = 0; i < 3; i++)
        {
            var panel = new GameObject("Wave" + i);
            panel.transform.SetParent(go.transform);
            popup.WaveTogglePanels.Add(panel);
            popup.WaveToggles.Add((UI.ButtonComponents.BaseToggle)AssetFactory.AddFilled(panel, typeof(UI.ButtonComponents.BaseToggle)));
        }
        return go;
    }

    /// <summary>The start run's game-data tables (stubs/GameServer/data/start/gd) with the rows of data/field/gd.json in place of theirs.</summary>
    static Meta.UnityGameDataService GameData()
    {
        if (Data != null) return Data;
        var cli = TestRun.StartGameDataWith(Path.Combine("field", "gd.json"));

        var c = Contexts.sharedInstance;
        var parent = new GameObject("EntitasSystem").AddComponent<GameDataSetupTests.Parent>();
        var service = new Meta.UnityGameDataService(true, parent);
        c.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        service.SetupGameData(cli, "{\"fileObjs\":[]}", JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "field1", "en", (i, n) => { });
        Assert.True(TestSession.Frames(() => c.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed), "the game data was not built");
        UnityEngine.Object.Destroy(parent.gameObject);
        c.meta.ReplaceMetaGameDataService(service);
        service.SetupCache();
        return Data = service;
    }

    /// <summary>EntitasSystem.OnWorldAnyBattleStatusChangedEvent: ActivateBattlePlaySystem / DeactivateBattlePlaySystem.</summary>
    public void OnWorldAnyBattleStatusChangedEvent(WorldEntity entity, string battleName, bool activate)
    {
        foreach (var s in _battles[battleName])
        {
            if (activate) { s.ActivateReactiveSystems(); s.Initialize(); }
            else s.DeactivateReactiveSystems();
        }
        Active[battleName] = activate;
    }

    readonly Dictionary<string, bool> Active = new Dictionary<string, bool>();

    int _combats;
    public void OnBtlMgrAnyStateCombat(BattleManagerEntity entity) => _combats++;

    /// <summary>EntitasSystem.Update: the input and world systems, once a frame.</summary>
    public class SystemsRunner : MonoBehaviour
    {
        public Entitas.Systems Systems;
        void Update() { Systems.Execute(); Systems.Cleanup(); }
    }

    /// <summary>EntitasSystem.FixedUpdate: each active battle's systems, executed and cleaned up, once a frame.</summary>
    public class BattleRunner : MonoBehaviour
    {
        public FieldBattleTests T;
        void FixedUpdate()
        {
            foreach (var name in new[] { "IdleBattle", "MainBattle" })
                if (T.Active.TryGetValue(name, out var on) && on)
                    foreach (var s in T._battles[name]) { s.Execute(); s.Cleanup(); }
        }
    }

    static string State(BattleManagerContext bm)
    {
        var e = bm.btlMgrStateEntity;
        return string.Join(",", e.GetComponents().Select(x => x.GetType().Name)) + (e.hasBtlMgrStateTransition ? " " + e.btlMgrStateTransition.TransitFrom + "->" + e.btlMgrStateTransition.TransitTo : "");
    }

    bool Logged(string line) { lock (_lines) return _lines.Contains(line); }

    /// <summary>The session anew on data/field/{name}, as the server would answer another player.</summary>
    void Session(string name)
    {
        S.Dispose();
        S = new TestSession("field/" + name);
        Contexts.sharedInstance.start.ReplaceStartBackendService(S.FFServer, _log, null);
    }

    /// <summary>The zone popup as MainLobby.OnClickEnterButton opens it, and its enter button clicked.</summary>
    ZoneEnterPopup Enter(int zone)
    {
        ZoneEnterPopup popup = null;
        UIOpener.OpenMenuUI("ui_fieldbattle", "ZoneEnterPopup", go => (popup = go.GetComponent<ZoneEnterPopup>()).Init(zone));
        popup.OnClickEnterButton(out var entered);
        Assert.True(entered);
        return popup;
    }

    /// <summary>Zone 2 entered, and the main battle's systems switched on by its status event.</summary>
    BattleManagerContext Started()
    {
        Enter(2);
        Assert.True(TestSession.Frames(() => Active.TryGetValue("MainBattle", out var on) && on), "the main battle was not switched on");
        return Contexts.BattleManager("MainBattle");
    }

    /// <summary>The finish answer as BattleFinish keeps it, once FieldBattleUI has had it (the world's proxy answer).</summary>
    FF.Res.FieldFinishBattle Finished(BattleManagerContext bm)
    {
        Assert.True(TestSession.Frames(() => Proxied().Contains("field/finishBattle")), "field/finishBattle was not answered: " + State(bm));
        return (FF.Res.FieldFinishBattle)bm.btlMgrEntryBattleFinishedRes.Res;
    }

    static string[] Proxied() => Contexts.World.GetGroup(WorldMatcher.WorldProxyServerResp).GetEntities().Select(e => e.worldProxyServerResp.ApiCmd).ToArray();

    /// <summary>The stage_finish record the log server was sent (its datastr, quoted inside the post).</summary>
    string StageFinish()
    {
        Assert.True(TestSession.Frames(() => S.Server.Logs.Any(l => l.Contains("stage_finish"))), "stage_finish was not logged");
        return S.Server.Logs.First(l => l.Contains("stage_finish")).Replace("\\\"", "\"");
    }

    string Sent(string cmd) => S.Server.Calls.Where(c => c.Cmd == cmd).Select(c => c.PrmFunc).Single();

    [Fact] // J10
    public void ZoneEntryStartsTheMainBattleAndItsVictoryMovesTheZoneOn()
    {
        Enter(2);
        Assert.True(TestSession.Frames(() => Contexts.World.hasWorldEntryBattleStatus), "field/startBattle was not answered");
        Assert.Equal("R_FIELD2", Contexts.World.worldEntryBattleStatus.BattleID);
        Assert.Contains("\"zoneToTry\":2", Sent("field/startBattle"));
        Assert.True(Logged("GameLog.LogServer: SendLog stage_start"));
        // the idle battle tears down, the popup hands over to the field battle UI and the main battle's status event
        Assert.True(TestSession.Frames(() => Active.TryGetValue("MainBattle", out var on) && on), "the main battle was not switched on");
        Assert.False(Active["IdleBattle"]);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UI.Field.FieldBattleUI>());

        // its wave has no enemy: won once in Combat, reported won, and the world's dungeon zone moves on
        var bm = Contexts.BattleManager("MainBattle");
        var res = Finished(bm);
        Assert.True(_combats > 0);
        Assert.True(res.victory);
        Assert.Contains("\"win\":true", Sent("field/finishBattle"));
        Assert.Equal(3, Contexts.World.worldMainDungeonZone.Zone);
        var log = StageFinish(); // the zone played: the next zone less one
        Assert.Contains("\"stage_id\":2", log);
        Assert.Contains("\"win\":1", log);
    }

    [Fact] // J18
    public void SkippingTheOpeningStoryPutsItsUnitInTheDefaultPartyAndPlaysTheBattleStoryToCombat()
    {
        var young = Contexts.WorldInstService.CreateWorldInstUserUnit(JsonUtility.FromJson<FF.Res.Unit>("{\"meta\":{\"typeID\":\"YOUNG_CLASSIC\",\"guid\":\"U2\"},\"growth\":{\"level\":1}}"));
        var bm = Started();
        Assert.True(TestSession.Frames(() => bm.btlMgrStateEntity?.isBtlMgrStateReady == true), "the main battle did not get ready");
        // nothing in the code moves a battle into Prepare: put there, a first-time player (play#field#try 0) gets the opening story
        bm.btlMgrStateEntity.ReplaceBtlMgrStateTransition(BattleState.Ready, BattleState.Prepare, 0);
        Assert.True(TestSession.Frames(() => GameInst.StoryPlayer.IsPlayingStoryAutoFinish()), "the opening story did not play");
        Assert.Equal("StoryCh01_01_R", (string)bm.btlMgrStateEntity.btlMgrStoryStarted.StoryID);

        // its skip: the chapter's unit joins the default party's third slot, and the tutorial battle's story plays over the battle
        UnityEngine.Object.FindObjectOfType<Views.StoryController>().FinishStory(true);
        Assert.True(TestSession.Frames(() => S.Sent("party/setUnits").Length == 1), "party/setUnits was not sent");
        Assert.Equal(young.id.Value, (int)Contexts.WorldInstService.GetUserParty("Default").worldPartyUnitEids.Value[2]);
        Assert.True(TestSession.Frames(() => GameInst.StoryPlayer.IsPlayingStoryTutoBattle()), "the battle story did not play");
        Assert.Equal("StoryCh02_04_Battle", (string)bm.btlMgrStateEntity.btlMgrStoryStarted.StoryID);

        // once it finishes the story is closed and the battle goes on in Combat
        int combats = _combats;
        UnityEngine.Object.FindObjectOfType<Views.StoryController>().FinishStory(false);
        Assert.True(TestSession.Frames(() => !GameInst.StoryPlayer.IsPlayingStory() && _combats > combats), "the battle did not go on: " + State(bm));
        Assert.False(bm.btlMgrStateEntity.hasBtlMgrStoryStarted);
    }

    [Fact]
    public void ADefeatIsReportedLostAndLoggedOnTheZoneTheServerNamesWhateverItAnswers()
    {
        Session("defeat");
        var bm = Started();
        // one enemy against no user unit: a defeat, which the player confirms on the defeat screen
        Assert.True(TestSession.Frames(() => bm.btlMgrStateEntity.isBtlMgrStateDefeat), "no defeat: " + State(bm));
        Contexts.Input.CreateEntity().isFFInputMainBattleDefeatConfirm = true;
        var res = Finished(bm);
        Assert.Contains("\"win\":false", Sent("field/finishBattle"));
        Assert.False(res.victory); // the server's answer says won
        Assert.Equal(3, Contexts.World.worldMainDungeonZone.Zone);
        var log = StageFinish(); // a defeat logs the zone named and the wave it was lost on
        Assert.Contains("\"stage_id\":3", log);
        Assert.Contains("\"win\":0", log);
        Assert.Contains("\"wave\":1", log);
    }

    [Fact]
    public void EntryIsRefusedBelowThePowerLimitAndPastTheLastZone()
    {
        ((Meta.TextService)Contexts.Meta.TextService).Add("TOASTMSG_POWER_TOO_LOW", "power {0} needed");
        // zone 3 limits the power: its enemies' power times FIELD_BTL_ENEMY_POWER_LIMIT_RATE, above the empty party's 0
        ZoneEnterPopup popup = null;
        UIOpener.OpenMenuUI("ui_fieldbattle", "ZoneEnterPopup", go => (popup = go.GetComponent<ZoneEnterPopup>()).Init(3));
        popup.OnClickEnterButton(out var entered);
        Assert.False(entered);
        Assert.Equal("15", popup.OpponentPartyPowerText.text);
        Assert.Equal("power 12 needed", _toast.Text.text.text); // 15 × 0.8
        // zone 4 has no zone after it
        Enter(4);
        HostLoop.RunFrames(5);
        Assert.Empty(S.Sent("field/startBattle"));
    }

    [Fact]
    public void AFinishThatFailsLeavesTheBattleOpenAndTheZoneWhereItWas()
    {
        Session("closed");
        var bm = Started();
        Assert.True(TestSession.Frames(() => S.Sent("field/finishBattle").Length == 1), "field/finishBattle was not sent");
        HostLoop.RunFrames(10);
        Assert.False(bm.hasBtlMgrEntryBattleFinishedRes);
        Assert.DoesNotContain("field/finishBattle", Proxied());
        Assert.Equal(2, Contexts.World.worldMainDungeonZone.Zone);
    }

    [Fact] // J10
    public void ClosingTheVictoryResultTearsTheMainBattleDownToTheIdleBattle()
    {
        var sceneUI = new GameObject("BattleSceneUI");
        sceneUI.transform.SetParent(_scene.transform);
        sceneUI.AddComponent<DungeonFinishedEventHandler>();
        GameInst.EventManager.StartListening<IDungeonFinishedEventHandler>(sceneUI); // as UIBattle.Start registers its handlers
        var bm = Started();
        Finished(bm);
        UI.Field.FieldBattleVictoryResult result = null;
        Assert.True(TestSession.Frames(() => (result = UnityEngine.Object.FindObjectOfType<UI.Field.FieldBattleVictoryResult>()) != null), "the victory result did not open");

        // closed: the main battle, in Teardown since its last wave's victory, goes off and the idle battle on
        result.OnNextStageButtonClicked();
        Assert.True(TestSession.Frames(() => Active["IdleBattle"]), "the main battle did not tear down: " + State(bm));
        Assert.False(Active["MainBattle"]);
        Assert.False(bm.hasBtlMgrEntryBattleFinishedRes);
        Assert.False(Contexts.World.hasWorldEntryBattleStatus);
        HostLoop.RunFrames(200);
        Assert.Single(S.Sent("field/finishBattle"));
    }
}
