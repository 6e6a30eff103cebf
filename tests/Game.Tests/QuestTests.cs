using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using FENVOLIA.Backend;
using FF;
using UI;
using UI.BeginnersQuest;
using UI.MainBattle;
using UI.MainLobby.Mission;
using UnityEngine;
using Xunit;

// J34 (missions: daily/weekly quests, quest points, achievements) and J35 (the beginner quest, the attendance greeting),
// opened from the lobby's side menu (or a greeting command) through UIOpener into the menu stack UIBattle builds, on the World the login answer builds (WorldSystems and
// InputSystems run each frame, as EntitasSystem.Update runs them), against the server stand-in on data/quest.
[Collection("Engine")]
public class QuestTests : IDisposable
{
    /// <summary>The player's clock (game time) in these runs: day 2 of the beginner event (NEWBIE) that data/quest starts.</summary>
    const double Now = 1700000000, NewbieStart = 1699900000;

    readonly TestSession S = new TestSession("quest");
    readonly GameObject _lobby;
    readonly Entitas.Systems _systems;
    readonly List<string> _log = new List<string>();
    readonly Application.LogCallback _keep;

    /// <summary>Runs the systems each frame, as EntitasSystem.Update does once the World is prepared.</summary>
    public class SystemsRunner : MonoBehaviour
    {
        public Entitas.Systems Systems;
        void Update() { Systems.Execute(); Systems.Cleanup(); }
    }

    /// <summary>Every entity gets its Id on creation, as EntitasSystem.Awake subscribes the contexts (once a run).</summary>
    static readonly bool IdsSubscribed = Subscribe();
    static bool Subscribe() { Contexts.sharedInstance.SubscribeId(); return true; }

    public QuestTests()
    {
        var c = Contexts.sharedInstance;
        Assert.True(IdsSubscribed);
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "quest");
        _keep = (text, stack, type) => { lock (_log) _log.Add(text); };
        Application.logMessageReceived += _keep;
        _lobby = new GameObject("EntitasSystem");

        // the meta services and the log server, as EntitasSystem registers them
        var config = new Meta.LocalConfigService();
        config.Load();
        c.meta.ReplaceMetaLocalConfigService(config);
        var log = _lobby.AddComponent<FF.GameLog.Server.LogServer>();
        log.BaseURL = config.LocalConfig.GetGameLogBaseURLFor(config.LocalConfig.defaultServerMode);
        c.start.ReplaceStartBackendService(S.FFServer, log, _lobby.AddComponent<FENVOLIA.Backend.Chat.ChatManager>());
        var gd = new Meta.UnityGameDataService(true, log);
        c.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        gd.SetupGameData(GameDataFiles(data), "{\"fileObjs\":[]}",
            JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "quest", "en", (i, n) => { });
        Assert.True(TestSession.Frames(() => c.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed), "game data");
        c.meta.ReplaceMetaGameDataService(gd);
        gd.SetupCache(); // as StartInitSystem does once the game data is in
        c.meta.ReplaceMetaAssetService(_lobby.AddComponent<Meta.UnityAssetBundleService>());
        c.meta.ReplaceMetaTextService(new Meta.TextService());
        c.meta.ReplaceMetaTimeService(new Meta.UnityTimeService());
        c.start.ReplaceStartGameTime(Now);
        c.start.isStartListener = true; // as StartInitSystem makes it
        c.start.ReplaceStartServerState(global::Start.ServerState.READY);

        // the login answer, handed to the World as LoginSystem hands it on
        FF.Res.LoginRes login = null;
        S.Bare("player/login", new FF.Param.PlayerLogin { guid = S.Login.guid, accKey = S.Login.accKey, langCode = "en" }, l3 =>
        {
            var meta = (login = FuncHelper.FuncResFromL3Res<FF.Res.PlayerLogin>(l3).loginRes).meta;
            S.FFServer.SetupForSession(meta.guid, meta.sesKey, meta.seqNo, meta.lastActionDate);
        });
        c.start.ReplaceStartLoginState(global::Start.LoginState.Finished, login);

        // the menu stack and the open service, as UIBattle.Start builds them
        _lobby.AddComponent<EventManager>();
        _lobby.AddComponent<Controllers.AudioController>();
        var main = new GameObject("MainBase");
        main.transform.SetParent(_lobby.transform);
        main.AddComponent<Canvas>();
        main.AddComponent<CanvasGroup>();
        var menuWinBase = new GameObject("MenuWinBase").transform;
        menuWinBase.SetParent(_lobby.transform);
        var tabs = new GameObject("MainTabToggleBar"); // and the tooltip manager: not started (UIBattle.Start initializes them)
        tabs.SetActive(false);
        tabs.transform.SetParent(_lobby.transform);
        var stack = new M2MenuUIStack(new List<MenuUI>(), main.GetComponent<Canvas>(), menuWinBase, Blank<UIBackground>(), tabs.AddComponent<ui.MainTabToggleBar>());
        var battle = new GameObject("UIBattle");
        battle.SetActive(false);
        battle.transform.SetParent(_lobby.transform);
        UIBattle.Instance = battle.AddComponent<UIBattle>();
        UIOpener.SetOpenUIService(new M1OpenUIService(c.meta.AssetService, stack, Blank<ToastMessage>(), tabs.AddComponent<UI.Tooltip.TooltipManager>(), Blank<M1LoadingUIPanel>()));
        AssetFactory.CustomLoader = Prefab;
        _lobby.AddComponent<Controllers.SDKHelper>();
        _lobby.AddComponent<PopupGiftEvent>();
        var icons = new GameObject("IconPool");
        icons.transform.SetParent(_lobby.transform);
        icons.AddComponent<UI.Icons.IconPool>();
        new GameObject("GameObjectCacheLoader").AddComponent<Utilities.GameObjectCacheLoader>();

        _systems = new Entitas.Systems().Add(new FFInput.InputSystems(c))
            .Add(new World.WorldSystems(c, new World.Services(new World.WorldInstService(c), new World.UnitHelperService(c), new World.RelicHelperService())));
        _systems.Initialize();
        _lobby.AddComponent<SystemsRunner>().Systems = _systems;
        HostLoop.RunFrames(2);
    }

    /// <summary>The menu component a popup prefab carries beside its window (the menu stack takes MenuUIs).</summary>
    public class Popup : T2MenuUI { }

    /// <summary>The lobby's side menu: its menu buttons are children named as the menu types' descriptions.</summary>
    UIBattleScreenSideMenu SideMenu()
    {
        var go = new GameObject("SideMenu", typeof(RectTransform));
        go.SetActive(false);
        go.transform.SetParent(_lobby.transform);
        foreach (var name in new[] { "Pub", "Inventory", "ExpandButton" })
            new GameObject(name, typeof(RectTransform)).transform.SetParent(go.transform);
        var menu = go.AddComponent<UIBattleScreenSideMenu>();
        go.SetActive(true);
        return menu;
    }

    public void Dispose()
    {
        AssetFactory.CustomLoader = null;
        UIOpener.SetOpenUIService(null);
        UIBattle.Instance = null;
        _systems.DeactivateReactiveSystems();
        _systems.TearDown();
        UnityEngine.Object.Destroy(_lobby);
        HostLoop.RunFrame();
        Contexts.sharedInstance.world.Reset();
        Application.logMessageReceived -= _keep;
        S.Dispose();
    }

    /// <summary>The start run's game-data set (every table, nearly all empty) with this run's tables in place of its own.</summary>
    static string GameDataFiles(string data)
    {
        var mine = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "gd", "cli.json")))["fileObjs"].AsArray();
        var all = JsonNode.Parse(File.ReadAllText(Path.Combine(HostRun.StartData, "gd", "cli", "gd1.json")));
        var files = all["fileObjs"].AsArray();
        foreach (var f in mine)
        {
            var same = files.FirstOrDefault(o => (string)o["name"] == (string)f["name"]);
            if (same != null) files.Remove(same);
            files.Add(f.DeepClone());
        }
        return all.ToJsonString();
    }

    T Blank<T>() where T : Component
    {
        var go = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab(typeof(T).Name, typeof(T)));
        go.transform.SetParent(_lobby.transform);
        return go.GetComponent<T>();
    }

    /// <summary>The bundles' prefabs whose root class is named otherwise ("Pub" holds Mission), built as the engine
    /// stand-in builds a placeholder, with the parts the screens index (the quest point boards, seven day buttons).</summary>
    static UnityEngine.Object Prefab(string path, Type type)
    {
        switch (Path.GetFileNameWithoutExtension(path))
        {
            case "Pub":
                var pub = AssetFactory.MakePrefab("Pub", typeof(Mission));
                foreach (var m in pub.GetComponentsInChildren<QuestRowManager>(true))
                {
                    var board = AssetFactory.MakePrefab("QuestPointBoard", typeof(QuestPointBoard));
                    board.transform.SetParent(m.transform, false);
                    m.QuestPointBoard = board.GetComponent<QuestPointBoard>();
                    m.QuestPointBoard.ProgressBar.AddComponent<RectTransform>();
                }
                return pub;
            case "AttendanceEventPopup":
                var attendance = AssetFactory.MakePrefab("AttendanceEventPopup", typeof(UI.AttendanceEventWindowComponents.AttendanceEventWindow));
                attendance.AddComponent<Popup>();
                return attendance;
            case "BeginnerWelcomeQuestRow":
                return AssetFactory.MakePrefab("BeginnerWelcomeQuestRow", typeof(BeginnersQuestRow));
            case "CommonScrollPopup":
                return AssetFactory.MakePrefab("CommonScrollPopup", typeof(CommonValuPopup));
            case "BeginnerWelcomeQuest":
                var bq = AssetFactory.MakePrefab("BeginnerWelcomeQuest", typeof(BeginnersQuest));
                var days = bq.GetComponent<BeginnersQuest>().DayButtonList;
                for (int i = 0; i < 7; i++)
                {
                    var day = AssetFactory.MakePrefab("Day" + (i + 1), typeof(BeginnersQuestDayButton));
                    day.transform.SetParent(days.transform, false);
                    days.DayButtons.Add(day.GetComponent<BeginnersQuestDayButton>());
                    day.GetComponent<BeginnersQuestDayButton>().BadgeDot.Number.AddComponent<UnityEngine.UI.Text>();
                }
                return bq;
        }
        return null;
    }

    static T Open<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    int Logged(string text) { lock (_log) return _log.Count(l => l.Contains(text)); }

    bool GameLogged(string name) => TestSession.Frames(() => S.Server.Logs.Any(l => l.Contains("\"" + name + "\"")));

    static int Shown<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().Length;

    static QuestRowManager Tab(Mission mission, string type) => mission.GetComponentsInChildren<QuestRowManager>(true).First(m => m.Type == type);

    static List<QuestRow> Rows(QuestRowManager tab) => tab.ListPanel.GetComponentsInChildren<QuestRow>(true).OrderBy(r => r.transform.GetSiblingIndex()).ToList();

    [Fact]
    public void MissionRefreshesTheDailyPointAndTakesAQuestAllClearedQuestsAndAPointChest()
    {
        SideMenu().OpenMission();
        var mission = Open<Mission>();
        var daily = Tab(mission, "daily");
        // the cached daily point is of an earlier period: refreshed on opening
        Assert.True(TestSession.Frames(() => daily.QuestPointBoard.Point == 10f), "asmt/refreshQuestV2");
        Assert.Equal("AsmtV2@qpd", Contexts.sharedInstance.world.GetCOQuestPointEntity("daily").worldContOpenQuestPoint.Value.openID);
        Assert.True(TestSession.Frames(() => Rows(daily).Select(r => r.id + " " + r.CurrAsmtState).SequenceEqual(new[] { "dq1 done", "dq2 doing" })), "the daily rows: cleared first");

        // one quest's reward: the quest_reward log, the Kochava event by the quest's place in its tab, the reward popup
        Rows(daily)[0].OnClickGetRewardButton();
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 1), "asmt/finishQuestV2");
        Assert.Equal(1, Logged("[Kochava] event pub daily type=daily_quest_1"));
        Assert.True(GameLogged("quest_reward"), "the quest_reward game log");

        // every cleared quest of the tab at once, then the first point chest (20 points)
        daily.OnClickReceiveAllButton();
        Assert.True(TestSession.Frames(() => daily.QuestPointBoard.LastPoint == 30f), "asmt/finishQuestsInTabV2");
        daily.QuestPointBoard.OnClickRewardChest(new UnityEngine.EventSystems.PointerEventData(null), 0);
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 2), "asmt/takeQuestRewardV2");
        Assert.Equal(new[] { 20 }, Contexts.sharedInstance.world.GetCOQuestPointEntity("daily").worldContOpenQuestPoint.Value.pointRcvds);
        Assert.True(GameLogged("point_reward"), "the point_reward game log");
        foreach (var call in new[] { "asmt/refreshQuestV2", "asmt/finishQuestV2", "asmt/finishQuestsInTabV2", "asmt/takeQuestRewardV2" })
            Assert.Single(S.Sent(call));
    }

    [Fact]
    public void BeginnersQuestShowsTodaysQuestsAndTakesAQuestThenThePointReward()
    {
        SideMenu().OpenBeginnersQueestPopup();
        var quest = Open<BeginnersQuest>();
        Assert.NotNull(quest);
        List<BeginnersQuestRow> Rows() => quest.ListPanel.GetComponentsInChildren<BeginnersQuestRow>(true).OrderBy(r => r.transform.GetSiblingIndex()).ToList();
        // day 2's quests, the cleared one first; the gauge counts toward the first reward (20 points)
        Assert.True(TestSession.Frames(() => Rows().Select(r => r.CurrAsmtState).SequenceEqual(new[] { GameEnums.AsmtState.done, GameEnums.AsmtState.doing })), "the day's rows");
        Assert.Equal("0/20", quest.PointGaugeText.text);
        Assert.Equal(2, Contexts.sharedInstance.world.GetDailyEventEntity("NEWBIE").worldEventMgrDailyEventToday.Value);

        Rows()[0].OnClickReceiveRewardButton();
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 1), "event/finishDailyEvent");
        Assert.True(TestSession.Frames(() => Rows().Select(r => r.CurrAsmtState).SequenceEqual(new[] { GameEnums.AsmtState.doing, GameEnums.AsmtState.finish })), "the taken quest goes last");
        Assert.True(TestSession.Frames(() => quest.PointGaugeText.text == "20/20"), quest.PointGaugeText.text);
        Open<CommonValuPopup>().Close();
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 0), "the reward popup stays");

        quest.OnClickReceivePointRewardButton();
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 1), "event/takeDailyEventReward");
        Assert.True(TestSession.Frames(() => quest.PointGaugeText.text == "0/30"), quest.PointGaugeText.text); // the next reward is at 50
        Assert.Single(S.Sent("event/finishDailyEvent"));
        Assert.Single(S.Sent("event/takeDailyEventReward"));
    }

    [Fact]
    public void MissionRefreshesOnlyAStalePointAndCountsAQuestsPlaceWithinItsTab()
    {
        var side = SideMenu();
        side.OpenMission();
        Assert.True(TestSession.Frames(() => Tab(Open<Mission>(), "daily").QuestPointBoard.Point == 10f), "asmt/refreshQuestV2");
        Open<Mission>().OnClickBackButton();
        HostLoop.RunFrames(2);
        side.OpenMission(); // the cached point is now of the open period: nothing to refresh; no weekly point is open
        var mission = Open<Mission>();
        HostLoop.RunFrames(5);
        Assert.Single(S.Sent("asmt/refreshQuestV2"));
        Assert.Equal(10f, Tab(mission, "daily").QuestPointBoard.Point);

        // the weekly quest is the third quest open, and the first of its tab
        mission.OnClickWeeklyQuestTabButton();
        var weekly = Tab(mission, "weekly");
        Assert.True(weekly.gameObject.activeSelf && !Tab(mission, "daily").gameObject.activeSelf);
        Assert.True(TestSession.Frames(() => Rows(weekly).Select(r => r.id + " " + r.CurrAsmtState).SequenceEqual(new[] { "wq1 done" })), "the weekly rows");
        Rows(weekly)[0].OnClickGetRewardButton();
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 1), "asmt/finishQuestV2");
        Assert.Equal(1, Logged("[Kochava] event pub weekly type=weekly_quest_1"));
    }

    [Fact]
    public void AchievementsAndFeatsShowOnTheirTabsAndReceiveAllTakesTheNextRewardOfEachClearedGroup()
    {
        SideMenu().OpenMission();
        var mission = Open<Mission>();
        mission.OnClickAchievementTabButton();
        AchievementRowManager ActiveTab() => mission.GetComponentsInChildren<AchievementRowManager>(true).Single(m => m.gameObject.activeSelf);
        int[] Orders(AchievementRowManager m) => m.ListPanel.GetComponentsInChildren<AchievementRow>(true).Select(r => r.sortOrder).OrderBy(o => o).ToArray();
        var tab = ActiveTab();
        Assert.Equal(new[] { 1, 2 }, Orders(tab)); // ach1 and ach2; the feat (feat1) has its own tab
        mission.OnClickGreatAchievementTabButton();
        Assert.Equal(new[] { 3 }, Orders(ActiveTab()));
        mission.OnClickAchievementTabButton();
        var world = Contexts.sharedInstance.world;
        Assert.Equal(GameEnums.AsmtState.done, world.GetAchieveCompleteEntity("ach1").worldAchieveAsmtState.AsmtState);
        Assert.Equal(GameEnums.AsmtState.doing, world.GetAchieveCompleteEntity("ach2").worldAchieveAsmtState.AsmtState);

        tab.OnClickReceiveAllButton();
        Assert.Equal(1, world.GetAchieveCompleteEntity("ach1").worldAchieveLastRewardNo.Value); // taken at once, before the answer
        Assert.Equal(0, world.GetAchieveCompleteEntity("ach2").worldAchieveLastRewardNo.Value);
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 1), "asmt/finishAchieves");
        // the group has no second reward: finished
        Assert.True(TestSession.Frames(() => world.GetAchieveCompleteEntity("ach1").worldAchieveAsmtState.AsmtState == GameEnums.AsmtState.finish), "ach1 finished");
    }

    [Fact]
    public void BeginnersQuestAsksNothingForAnUnclearedQuestOrAnUnreachedRewardAndClosesWhenTheEventEnds()
    {
        SideMenu().OpenBeginnersQueestPopup();
        var quest = Open<BeginnersQuest>();
        List<BeginnersQuestRow> Rows() => quest.ListPanel.GetComponentsInChildren<BeginnersQuestRow>(false).OrderBy(r => r.transform.GetSiblingIndex()).ToList();
        Assert.True(TestSession.Frames(() => Rows().Count == 2 && Rows()[1].CurrAsmtState == GameEnums.AsmtState.doing), "the day's rows");
        Rows()[1].OnClickReceiveRewardButton(); // 1 of 5
        quest.OnClickReceivePointRewardButton(); // 0 of 20 points
        quest.OnClickDayButton(1); // day 1 has no quests
        HostLoop.RunFrames(5);
        Assert.Empty(Rows());
        Assert.Empty(S.Sent("event/finishDailyEvent"));
        Assert.Empty(S.Sent("event/takeDailyEventReward"));

        // seven days (the event's expireDay) after its start, the open window closes
        Contexts.sharedInstance.start.ReplaceStartGameTime(NewbieStart + 7 * 86400);
        Assert.True(TestSession.Frames(() => Open<BeginnersQuest>() == null), "the window stays open after the event");
    }

    [Fact]
    public void TheAttendanceGreetingTakesTodaysLoginReward()
    {
        // GreetingUIOpener's command for the seven-day attendance event (NEWONE): day 1 taken, day 2 logged in today
        new FF.Commands.TryOpenAttendanceEventWindowCommand("NEWONE").Execute();
        var cells = Open<UI.AttendanceEventWindowComponents.AttendanceEventWindow>().CellRoot.GetComponentsInChildren<UI.AttendanceEventWindowComponents.AttendanceCell>(true);
        Assert.Equal(3, cells.Length);
        Assert.True(TestSession.Frames(() => Shown<CommonValuPopup>() == 1), "event/takeLoginEventReward");
        Assert.Equal(new[] { UI.AttendanceEventWindowComponents.AttendanceCellState.AfterAttendanceChecked, UI.AttendanceEventWindowComponents.AttendanceCellState.AfterAttendanceChecked, UI.AttendanceEventWindowComponents.AttendanceCellState.BeforeCheckingAttendance },
            cells.Select(c => c.State));
        Assert.Equal(new[] { 1, 2 }, Contexts.sharedInstance.world.GetLoginEventEntity("NEWONE").worldEventMgrLoginEvent.Value.daysRcvd);
        Assert.True(GameLogged("event_reward"), "the event_reward game log");
    }
}
