using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using FF.Guide;
using FF.Tutorial;
using FF.Tutorial.TutorialChapters;
using FF.Tutorial.TutorialSections;
using UnityEngine;
using Xunit;

// J36 tutorial chapters and J37 contextual guides: the lobby's tutorial objects as BattleScene holds them (the
// starter, the M1 tutorial host, the guide host, the level-up detector, and the pump that drives both hosts each
// frame) over the lobby UI root, against the server stand-in on data/tuto. The game data is the start's with the
// Tutorial, PriorTutorial, StageUnlock and AssetBundleHash tables of data/tuto/gd; the player's finished lessons,
// guides and zone are put in the world as the login's WorldInstInitSystem puts them. Prefabs the engine stand-in
// leaves blank are given their parts: a lesson's chapter is an M2 chapter of two short waits (or a one-time reward and
// a wait), the guide control is a UI object, the message box has its buttons.
public abstract class TutorialFixture : IDisposable
{
    protected readonly TestSession S;
    protected static readonly WorldContext W = Contexts.sharedInstance.world;
    protected readonly GameObject UI;
    protected M1TutorialHost Host;
    protected GuideHost Guides;
    protected global::UI.AccountLevelUpDetector LevelUp;
    readonly List<GameObject> _made = new List<GameObject>();
    readonly HashSet<WorldEntity> _before;
    readonly Func<string, Type, UnityEngine.Object> _loader;
    readonly FF.GameLog.Server.LogServer _logServer;
    readonly bool _hadServices;

    protected static readonly string[] AllButTut027 = { "Opening", "TUT_001_A", "TUT_026", "TUT_011" };

    protected TutorialFixture(string dataName = "tuto")
    {
        var meta = Contexts.sharedInstance.meta;
        _hadServices = meta.hasMetaGameDataService || Contexts.sharedInstance.start.hasStartBackendService;
        S = new TestSession(dataName);
        _before = new HashSet<WorldEntity>(W.GetEntities());
        meta.ReplaceMetaGameDataService(Data.Value);
        meta.ReplaceMetaLocalConfigService(Config);
        meta.ReplaceMetaTextService(Text);
        meta.ReplaceMetaAssetService(Assets);
        _logServer = Make("LogServer").AddComponent<FF.GameLog.Server.LogServer>();
        _logServer.BaseURL = Config.LocalConfig.GetGameLogBaseURLFor(Config.LocalConfig.defaultServerMode);
        Contexts.sharedInstance.start.ReplaceStartBackendService(S.FFServer, _logServer, null);

        _loader = AssetFactory.CustomLoader;
        AssetFactory.CustomLoader = (path, type) =>
        {
            if (type == typeof(GameObject) && path.Contains("TutorialChapters/")) return Chapter(path);
            if (type == typeof(GameObject) && path.Contains("GuideControl"))
            {
                var ctrl = AssetFactory.MakePrefab("GuideControl", null);
                ctrl.AddComponent<RectTransform>();
                AssetFactory.AddFilled(ctrl, typeof(GuideControl));
                return ctrl;
            }
            if (type == typeof(GameObject) && path.Contains("Common/Popup"))
            {
                var popup = AssetFactory.MakePrefab("Popup", typeof(global::UI.MsgPopup)).GetComponent<global::UI.MsgPopup>();
                foreach (var panel in new[] { popup._okButtonPanel, popup._cancelButtonPanel, popup._yesButtonPanel, popup._noButtonPanel, popup._purchaseButtonPanel })
                    new GameObject("Button", panel == popup._purchaseButtonPanel ? typeof(global::UI.AnimationButton) : typeof(global::UI.ButtonComponents.BaseButton)).transform.SetParent(panel.transform, false);
                return popup.gameObject;
            }
            return _loader?.Invoke(path, type);
        };

        // the scene's singletons, and the lobby UI root as UIBattle.Start leaves it: its menu stack and the main
        // lobby's progress map (the UI itself is not built here)
        if (FF.GameInst.EventManager == null) Make("EventManager", typeof(EventManager));
        if (Controllers.AudioController.instance == null) Instantiated("AudioController");
        if (!global::UI.Asset.StatelessPrefabAssetPool.IsAlive) Instantiated("StatelessPrefabAssetPool");
        UI = Make("UIMainRoot");
        UI.SetActive(false);
        var battle = UI.AddComponent<UIBattle>();
        battle.enabled = false;
        UIBattle.Instance = battle;
        var mainBase = new GameObject("MainBase", typeof(Canvas), typeof(CanvasGroup));
        mainBase.transform.SetParent(UI.transform, false);
        var tabs = Instantiated("MainTabToggleBar");
        tabs.SetActive(false); // the stack asks it which tab is on; it does not start here
        var stack = new global::UI.M2MenuUIStack(new List<global::UI.MenuUI>(), mainBase.GetComponent<Canvas>(), UI.transform,
            Instantiated("UIBackground").GetComponent<global::UI.UIBackground>(), tabs.GetComponent<ui.MainTabToggleBar>());
        Set(battle, "_menuUIStack", stack);
        var map = Make("ProgressMapManager");
        map.SetActive(false);
        Set(battle, "_progressMapManager", map.AddComponent<global::UI.MainLobby.ProgressMapManager>());
        UI.SetActive(true);
        var loading = Make("LoadingUIPanel").AddComponent<global::UI.M1LoadingUIPanel>();
        loading.LightLoadingUI = Make("LightLoadingUI");
        loading.HeavyLoadingUI = Make("HeavyLoadingUI");
        FF.UIOpener.SetOpenUIService(new FF.M1OpenUIService(Assets, stack, null, null, loading));
    }

    /// <summary>The player as the login leaves it: zone, finished lessons, finished guides.</summary>
    protected static void Player(int zone, string[] tutosDone, params string[] guidesFinished)
    {
        W.ReplaceWorldMainDungeonZone(zone);
        W.ReplaceWorldFinishedTutorialIDSet(new HashSet<string>(tutosDone));
        W.ReplaceWorldHeroOTRTaken(new HashSet<string>());
        foreach (var guide in guidesFinished) W.GetTutoGuideEntity(guide).ReplaceWorldLearnGuideFinished(true);
    }

    /// <summary>BattleScene's tutorial roots, wired as the scene wires them; their Start runs on the next frame.</summary>
    protected void EnterLobby()
    {
        var detector = Make("AccountLevelUpDetector");
        detector.SetActive(false); // its own checks (hero exp, UI) are not under test: only the hosts it collects
        var levelUp = LevelUp = detector.AddComponent<global::UI.AccountLevelUpDetector>();
        Host = Root<M1TutorialHost>("TutorialHost");
        Guides = Root<GuideHost>("GuideHost");
        Guides.TutorialHost = Host;
        UnityEngine.Object.DestroyImmediate(Guides.AccountLevelUpDetector.gameObject); // the blank one the placeholder got
        Guides.AccountLevelUpDetector = levelUp;
        typeof(HostBase).GetField("UIRoot", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Guides, UI);
        var starter = Make("TutorialHostStarter");
        starter.SetActive(false);
        var s = starter.AddComponent<TutorialHostStarter>();
        s.TutorialHost = Host;
        s.AccountLevelUpDetector = levelUp;
        s.TutorialHostLoadingWindow = Make("TutorialHostLoadingWindow");
        starter.SetActive(true);
        var pump = Make("TutorialHostPump").AddComponent<TutorialHostPump>();
        pump.TutorialHost = Host;
        pump.GuideHost = Guides;
        pump.AccountLevelUpDetector = levelUp;
        HostLoop.RunFrame();
    }

    T Root<T>(string name) where T : Component
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(AssetFactory.MakePrefab(name, typeof(T)));
        _made.Add(go);
        return go.GetComponent<T>();
    }

    GameObject Instantiated(string prefab)
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(AssetFactory.Load(prefab, typeof(GameObject)));
        _made.Add(go);
        return go;
    }

    GameObject Make(string name, params Type[] types)
    {
        var go = new GameObject(name, types);
        _made.Add(go);
        return go;
    }

    /// <summary>The incident dungeon's lobby open under the UI root, its refill button on: the reset-incident guide's
    /// one step points at that button.</summary>
    protected void IncidentLobby()
    {
        var lobby = new GameObject("IncidentDungeonLobby");
        lobby.SetActive(false);
        lobby.transform.SetParent(UI.transform, false);
        var incident = lobby.AddComponent<global::UI.IncidentDungeonLobby>();
        incident.enabled = false; // not under test: its Start fills the lobby
        incident.RefillButton = new GameObject("RefillButton", typeof(RectTransform)).AddComponent<global::UI.ButtonComponents.BaseButton>();
        incident.RefillButton.transform.SetParent(lobby.transform, false);
        lobby.SetActive(true);
    }

    /// <summary>The guide control the reset-incident guide's step took from the pool, if the guide was set up.</summary>
    protected GuideControl ResetIncidentStep =>
        Guides.GetComponentsInChildren<GuideControl>(true).SingleOrDefault(c => c.name == "ResetIncidentGuide.ResetIncidentGuide_Tutsc_48_01");

    /// <summary>When set, a chapter starts by giving this one-time reward.</summary>
    protected string ChapterReward;

    /// <summary>A lesson's chapter: two waits in a row, or the reward and a wait.</summary>
    GameObject Chapter(string path)
    {
        var go = AssetFactory.MakePrefab(Path.GetFileNameWithoutExtension(path), typeof(M2TutorialChapter));
        var sections = new List<TutorialSection>();
        for (int i = 0; i < 2; i++)
        {
            TutorialSection s;
            if (i == 0 && ChapterReward != null) s = new GameObject("Reward").AddComponent<M2GiveOneTimeRewardSection>();
            else s = new GameObject("Wait" + i).AddComponent<WaitSection>();
            s.transform.SetParent(go.transform, false);
            if (s is M2GiveOneTimeRewardSection reward) reward.OneTimeRewardID = ChapterReward;
            else ((WaitSection)s).WaitingTime = 0.2f;
            s.NextTutorialSections = new List<TutorialSection>();
            if (i > 0) sections[i - 1].NextTutorialSections.Add(s);
            sections.Add(s);
        }
        go.GetComponent<M2TutorialChapter>().TutorialSections = sections;
        return go;
    }

    /// <summary>The chapter now under the host's chapter board.</summary>
    protected M2TutorialChapter Playing => Host.TutorialChapterBoard.GetComponentInChildren<M2TutorialChapter>();

    protected string[] Calls(string cmd) => S.Server.Calls.Where(c => c.Cmd == cmd).Select(c => c.PrmFunc).ToArray();

    /// <summary>The tutoIDs sent with hero/setTutoDone, in order.</summary>
    protected string[] Done() => Calls("hero/setTutoDone").Select(p => System.Text.Json.JsonDocument.Parse(p).RootElement.GetProperty("tutoID").GetString()).ToArray();

    /// <summary>The section steps of a lesson that reached the log server (common_tutorial), in order.</summary>
    protected int[] SectionsLogged(string tid) =>
        S.Server.Logs.SelectMany(b => System.Text.Json.Nodes.JsonNode.Parse(b)["prmFunc"]["logs"].AsArray())
            .Where(l => (string)l["name"] == "common_tutorial").Select(l => System.Text.Json.Nodes.JsonNode.Parse((string)l["datastr"]))
            .Where(d => (string)d["tid"] == tid).Select(d => (int)d["step"]).ToArray();

    protected static bool Frames(Func<bool> condition) => TestSession.Frames(condition);

    static void Set(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

    public void Dispose()
    {
        TestSession.Frames(() => !S.FFServer.IsSendingRequest && !_logServer.IsSendingRequest);
        AssetFactory.CustomLoader = _loader;
        foreach (var go in _made.Concat(UnityEngine.Object.FindObjectsOfType<global::UI.MenuUI>().Select(m => m.gameObject))) UnityEngine.Object.Destroy(go);
        UIBattle.Instance = null;
        HostLoop.RunFrame();
        foreach (var e in W.GetEntities().Where(e => !_before.Contains(e)).ToList()) e.Destroy();
        S.Dispose();
        if (_hadServices) return;
        // the launch that may follow sets these itself
        var meta = Contexts.sharedInstance.meta;
        meta.RemoveMetaGameDataService();
        meta.RemoveMetaTextService();
        meta.RemoveMetaAssetService();
        meta.RemoveMetaLocalConfigService();
        Contexts.sharedInstance.start.RemoveStartBackendService();
    }

    // the meta services EntitasSystem.Awake registers, made once for the run
    static readonly Meta.LocalConfigService Config = LoadConfig();
    static readonly Meta.TextService Text = new Meta.TextService();
    static readonly Meta.UnityAssetBundleService Assets = new GameObject("EntitasSystem").AddComponent<Meta.UnityAssetBundleService>();

    static Meta.LocalConfigService LoadConfig()
    {
        TestRun.Ready();
        Contexts.sharedInstance.SubscribeId();
        var config = new Meta.LocalConfigService();
        config.Load();
        return config;
    }

    /// <summary>The start's game data with data/tuto/gd/tables.json in place of its tables of those names, built as the
    /// GD download step builds it.</summary>
    static readonly Lazy<Meta.GameDataService> Data = new Lazy<Meta.GameDataService>(() =>
    {
        var cli = TestRun.StartGameDataWith(Path.Combine("tuto", "gd", "tables.json"));
        var service = new Meta.UnityGameDataService(true, Assets);
        var meta = Contexts.sharedInstance.meta;
        meta.ReplaceMetaGameDataService(service);
        meta.ReplaceMetaLocalConfigService(Config);
        Contexts.sharedInstance.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        service.SetupGameData(cli, "{\"fileObjs\":[]}", JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "tuto", "en", (i, n) => { });
        Assert.True(TestSession.Frames(() => Contexts.sharedInstance.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed), "game data was not built");
        service.SetupCache();
        return service;
    });
}

[Collection("Engine")]
public class TutorialTests : TutorialFixture
{
    // J36: the starter queues the lesson, the host loads its chapter from the "tutorial" bundle under the chapter
    // board, the chapter proceeds section by section (each logged to the log server), and its end records the lesson
    // done on the server
    [Fact]
    public void APlayableLessonIsQueuedPlayedAndRecordedDone()
    {
        Player(2, AllButTut027);
        EnterLobby();
        Assert.True(W.GetEntities().Any(e => e.hasWorldBattleStatusChangedEvent), "the idle battle was not started");

        Assert.True(Frames(() => Playing != null), "TUT_027 did not start");
        Assert.False(LevelUp.IsReadyToLevelUp()); // the starter had the detector hold level-ups while a lesson plays
        var chapter = Playing;
        var first = chapter.TutorialSections[0];
        var second = chapter.TutorialSections[1];
        Assert.True(first.gameObject.activeSelf && !second.gameObject.activeSelf);
        Assert.True(Frames(() => second.gameObject.activeSelf && !first.gameObject.activeSelf), "the chapter did not proceed");

        Assert.True(Frames(() => Done().Length == 1 && Playing == null), "the lesson did not finish");
        Assert.Equal(new[] { "TUT_027" }, Done());
        Assert.True(W.IsTutoDone("TUT_027"));
        Assert.True(LevelUp.IsReadyToLevelUp());
        Assert.True(Frames(() => SectionsLogged("TUT_027").Length == 2), "the sections were not logged");
        Assert.Equal(new[] { 0, 1 }, SectionsLogged("TUT_027"));
    }

    // J37: a guide whose unlock holds starts once its step's target shows, highlights it with its text, and the
    // touch ends the step (learn/addGuideStepDone); its last step done, the guide is recorded finished
    [Fact]
    public void AGuideShowsItsStepAndIsRecordedFinishedAfterTheTouch()
    {
        Player(2, AllButTut027.Append("TUT_027").ToArray());
        IncidentLobby();
        EnterLobby();

        Assert.True(Frames(() => Guides.IsPlayingGuideExists()), "the guide did not start");
        var ctrl = ResetIncidentStep;
        Assert.True(ctrl.Highlight.activeSelf);
        Assert.Equal("TTEXT_48_01", ctrl.GuideTextBox.Text.text);
        Assert.True(ctrl.TouchPanel.gameObject.activeSelf);

        ctrl.TouchPanel.OnPointerClick(null);
        Assert.True(Frames(() => Calls("learn/setGuideFinished").Length == 1), "the guide was not recorded finished");
        Assert.Equal(new[] { "{\"guideID\":\"ResetIncidentGuide\",\"stepID\":\"Tutsc_48_01\"}" }, Calls("learn/addGuideStepDone"));
        Assert.Equal("{\"guideID\":\"ResetIncidentGuide\"}", Calls("learn/setGuideFinished")[0]);
        Assert.False(Guides.IsPlayingGuideExists());
        Assert.False(ctrl.Highlight.activeSelf);
    }
}

[Collection("Engine")]
public class TutorialRuleTests : TutorialFixture
{
    // the starter walks the game data's Tutorial rows by orderNumber: a lesson already done is skipped, one the
    // player can no longer play (1-1 is cleared in zone 2) is recorded done at once, one whose prior lesson is not
    // done waits; the host then plays the rest one at a time in that order, not in the order of its own list
    [Fact]
    public void LessonsPlayInGameDataOrderOneAtATimeAndSkipDoneUnplayableAndUnclearedPrior()
    {
        Player(2, new[] { "Opening", "TUT_011" });
        EnterLobby();
        Assert.True(W.IsTutoDone("TUT_001_A")); // at the starter's Start, before any lesson plays

        Assert.True(Frames(() => Playing != null), "no lesson started");
        Assert.Equal(1, Host.TutorialChapterBoard.transform.childCount);
        Assert.StartsWith("Tut027", Playing.name);
        Assert.True(Frames(() => Done().Length == 3), "the lessons did not finish");
        HostLoop.RunFrames(30);
        Assert.Equal(new[] { "TUT_001_A", "TUT_027", "TUT_026" }, Done());
        Assert.Null(Playing); // TUT_001_F waits for TUT_050, which the player has not done
    }

    // a chapter's reward section takes its one-time reward from the server and moves on; a lesson whose reward was
    // already taken moves on without asking again
    [Fact]
    public void AOneTimeRewardOfAChapterIsTakenOnce()
    {
        ChapterReward = "OTR_TUTO";
        Player(2, new[] { "Opening", "TUT_001_A", "TUT_011" });
        EnterLobby();

        Assert.True(Frames(() => Done().Length == 2), "the lessons did not finish");
        Assert.Equal(new[] { "TUT_027", "TUT_026" }, Done());
        Assert.Equal(new[] { "{\"otrID\":\"OTR_TUTO\"}" }, Calls("oneTimeReward/takeReward"));
        Assert.True(W.IsOneTimeRewardTaken("OTR_TUTO"));
    }

    // the pump drives both hosts: no guide step shows while a lesson plays, and no lesson starts while a guide step
    // shows; the lesson held back by its prior lesson starts once that is done and the guide has ended
    [Fact]
    public void GuidesAndLessonsTakeTurns()
    {
        Player(2, new[] { "Opening", "TUT_001_A", "TUT_026", "TUT_011" });
        IncidentLobby();
        EnterLobby();

        Assert.True(Frames(() => Playing != null), "TUT_027 did not start");
        Assert.True(Frames(() => { Assert.False(Guides.IsPlayingGuideExists()); return Playing == null; }), "TUT_027 did not finish");
        Assert.True(Frames(() => Guides.IsPlayingGuideExists()), "the guide did not start after the lesson");

        W.ReplaceWorldFinishedTutorialIDSet(new HashSet<string>(W.worldFinishedTutorialIDSet.Value) { "TUT_050" });
        for (int i = 0; i < 30; i++, HostLoop.RunFrame()) Assert.False(Host.IsStartedTutorialPlayerExist);
        ResetIncidentStep.TouchPanel.OnPointerClick(null);
        Assert.True(Frames(() => Playing != null), "TUT_001_F did not start after the guide");
        Assert.StartsWith("Tut001F", Playing.name);
    }

    // a guide waits for its unlock (incident_reset opens at zone 2), and one the login reports finished is not set up
    [Fact]
    public void AGuideWaitsForItsUnlockAndAFinishedGuideIsNotSetUp()
    {
        Player(1, new[] { "Opening", "TUT_001_A", "TUT_027", "TUT_026", "TUT_011" }, "ClashGuide");
        IncidentLobby();
        EnterLobby();
        Assert.Null(Guides.GetComponentsInChildren<GuideControl>(true).FirstOrDefault(c => c.name.StartsWith("ClashGuide.")));

        HostLoop.RunFrames(30);
        Assert.False(Guides.IsPlayingGuideExists());
        W.ReplaceWorldMainDungeonZone(2);
        Assert.True(Frames(() => Guides.IsPlayingGuideExists()), "the guide did not start once unlocked");
        Assert.True(ResetIncidentStep.Highlight.activeSelf);
    }
}

[Collection("Engine")]
public class TutorialAbortTests : TutorialFixture
{
    public TutorialAbortTests() : base("tuto/refused") { }

    // a section that cannot go on (the server refuses its reward) aborts the chapter: the error box shows the reason
    // with the file and line it was raised at, and the lesson ends and is recorded done
    [Fact]
    public void ARefusedRewardAbortsTheChapterWithTheErrorBoxAndTheLessonEnds()
    {
        ChapterReward = "OTR_TUTO";
        Player(2, AllButTut027);
        EnterLobby();

        Assert.True(Frames(() => Done().Length == 1), "the lesson did not end");
        Assert.Equal(new[] { "TUT_027" }, Done());
        Assert.Null(Playing);
        var box = UnityEngine.Object.FindObjectOfType<global::UI.MsgPopup>()._messageText.text.text.Split('\n');
        Assert.Equal("Failed to receive one time reward. One time reward id : OTR_TUTO", box[0]);
        Assert.EndsWith("M2GiveOneTimeRewardSection.cs", box[1]);
        Assert.Equal("23", box[2]);
    }
}
