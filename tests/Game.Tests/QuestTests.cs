using System;
using System.Linq;
using UI;
using UI.BeginnersQuest;
using UI.MainBattle;
using UI.MainLobby.Mission;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Missions and the beginner quest, the event entry and the attendance greeting, from the lobby of the start run,
// through the lobby's side menu (stubs/GameServer/data/start: daily quests dq1 cleared and dq2 not; the beginner event
// NEWBIE on its first day, its quest nb1 cleared and nb2 not; the login and connection-time events of the event entry),
// and the greeting of a new player.
[Collection("Engine")]
public class QuestTests
{
    static UIBattleScreenSideMenu SideMenu => Object.FindObjectOfType<UIBattleScreenSideMenu>();

    static bool Answered(GameServer.GameServerStandIn server, string cmd, int n) =>
        TestRun.FramesUntil(() => server.Calls.Count(c => c.Cmd == cmd) >= n && !UIBattle.Instance._loadingUIPanel.IsOpenedLoadingUIExists(), TimeSpan.FromSeconds(20));

    static void TouchAway<T>() where T : MenuUI
    {
        HostRun.RunFrames(2);
        // a reward popup is touched; another window goes with the device's back key
        if (Object.FindObjectOfType<T>() is CommonValuPopup rewards) TestRun.Touch(rewards);
        else LaunchTests.Back<T>();
        HostRun.RunFrames(2);
    }

    [Fact]
    public void AClearedMissionsRewardIsTakenAndAnUnclearedOneRefused()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        TestRun.Touch(SideMenu, "Pub");
        HostRun.RunFrames(2);
        var mission = Object.FindObjectOfType<Mission>();
        var daily = mission.GetComponentsInChildren<QuestRowManager>(true).Single(m => m.Type == "daily");
        var rows = daily.ListPanel.GetComponentsInChildren<QuestRow>(true);
        var board = daily.QuestPointBoard;
        QuestPointBoard.RewardChestState[] Chests() => board.RewardChestPanels.Select(c => c.RewardChestState).ToArray();
        QuestRow Row(string id) => rows.Single(r => r.id == id);
        Assert.Equal(GameEnums.AsmtState.done, Row("dq1").CurrAsmtState);
        Assert.Equal(GameEnums.AsmtState.doing, Row("dq2").CurrAsmtState);

        // the cleared quest: asmt/finishQuestV2, its rewards shown, the quest_reward game log; the row shows it taken (its get
        // button gone) and the tab's points are the answer's (20): the board's first chest (20 points) takeable, the second (40) not
        TestRun.Touch(Row("dq1"), "GetRewardButton");
        Assert.True(Answered(server, "asmt/finishQuestV2", 1), "asmt/finishQuestV2");
        Assert.Equal("{\"openID\":\"AsmtV2@dq1\"}", server.Calls.First(c => c.Cmd == "asmt/finishQuestV2").PrmFunc);
        HostRun.RunFrames(2);
        Assert.NotNull(Object.FindObjectOfType<CommonValuPopup>());
        Assert.True(TestRun.FramesUntil(() => server.Logs.Any(l => l.Contains("quest_reward")), TimeSpan.FromSeconds(10)), "the quest_reward game log");
        TouchAway<CommonValuPopup>();
        Assert.Equal(GameEnums.AsmtState.finish, Row("dq1").CurrAsmtState);
        Assert.False(Row("dq1").transform.Find("GetRewardButton").gameObject.activeSelf);
        Assert.True(TestRun.FramesUntil(() => board.LastPoint == 20, TimeSpan.FromSeconds(10)), "the tab's points");
        Assert.Equal(new[] { QuestPointBoard.RewardChestState.Obtainable, QuestPointBoard.RewardChestState.Locked }, Chests());

        // the uncleared one: the server refuses it; no reward is shown and the quest stays to do
        TestRun.Touch(Row("dq2"), "GetRewardButton");
        Assert.True(Answered(server, "asmt/finishQuestV2", 2), "asmt/finishQuestV2 (refused)");
        HostRun.RunFrames(2);
        Assert.Null(Object.FindObjectOfType<CommonValuPopup>());
        Assert.Equal(GameEnums.AsmtState.doing, Row("dq2").CurrAsmtState);
        Assert.Empty(TestRun.Errors());

        // the chests, touched: the one short of its points sends nothing (its rewards' tooltip shows d40's 100 gold, closed
        // by a touch on its background); the reached one is taken (asmt/takeQuestRewardV2 for its point), its rewards shown, and it stays taken
        void Touch(int chest) => TestRun.Touch(board.RewardChestPanels[chest].GameObject.transform);
        Touch(1);
        HostRun.RunFrames(2);
        Assert.DoesNotContain(server.Calls, c => c.Cmd == "asmt/takeQuestRewardV2");
        var tooltips = UIBattle.Instance.GetComponentInChildren<UI.Tooltip.TooltipManager>();
        Assert.True(tooltips.IsTooltipOpened());
        var gold = tooltips.GetComponentInChildren<UI.Tooltip.UIMissionQuestRewardInfoTooltip>().GetComponentInChildren<UI.Icons.CurrencyIcon>();
        Assert.Equal(("gold", 100L), (gold.Type, gold.Amount));
        Assert.Empty(TestRun.Errors());
        TestRun.Touch(tooltips, "m_kTooltipCloseBackgroundObject");
        Assert.False(tooltips.IsTooltipOpened());
        Touch(0);
        Assert.True(Answered(server, "asmt/takeQuestRewardV2", 1), "asmt/takeQuestRewardV2");
        Assert.Equal("{\"openID\":\"AsmtV2@qpd\",\"point\":20}", server.Calls.Single(c => c.Cmd == "asmt/takeQuestRewardV2").PrmFunc);
        HostRun.RunFrames(2);
        Assert.NotNull(Object.FindObjectOfType<CommonValuPopup>());
        Assert.Equal(new[] { QuestPointBoard.RewardChestState.Obtained, QuestPointBoard.RewardChestState.Locked }, Chests());
        TouchAway<CommonValuPopup>();
        Assert.Empty(TestRun.Errors());

        // the weekly tab, with no points of its own in the login: its chest short of its points shows its tooltip
        TestRun.Touch(mission, "WeeklyQuestTabButton");
        var weekly = mission.GetComponentsInChildren<QuestRowManager>(true).Single(m => m.Type == "weekly").QuestPointBoard;
        TestRun.Touch(weekly.RewardChestPanels[0].GameObject.transform);
        HostRun.RunFrames(2);
        Assert.True(tooltips.IsTooltipOpened());
        Assert.Empty(TestRun.Errors());
        TestRun.Touch(tooltips, "m_kTooltipCloseBackgroundObject");

        // the achievements' tab: the cleared achievement's reward is taken by its row (asmt/finishAchieve), its rewards
        // shown; the row shows the next step (ac1_2: hero level 5, under way) and offers no second take
        TestRun.Touch(mission, "AchievementTabButton");
        TestRun.Touch(mission.GetComponentInChildren<AchievementRow>(), "ReceiveRewardButton");
        Assert.True(Answered(server, "asmt/finishAchieve", 1), "asmt/finishAchieve");
        Assert.Equal("{\"asmtID\":\"ac1_1\"}", server.Calls.Single(c => c.Cmd == "asmt/finishAchieve").PrmFunc);
        HostRun.RunFrames(2);
        TouchAway<CommonValuPopup>();
        var achievement = mission.GetComponentsInChildren<AchievementRow>().Single();
        Assert.Equal(GameEnums.AsmtState.doing, achievement.CurrAsmtState);
        Assert.EndsWith("/5", achievement.transform.Find("StateCountText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(achievement.transform.Find("ReceiveRewardButton").gameObject.activeSelf);
        Assert.Empty(TestRun.Errors());

        // closed, its quest rows go with it and nothing is logged (a locker hidden before gets no second OnDisable)
        TestRun.Touch(mission, "BackButton");
        HostRun.RunFrames(2);
        Assert.Null(Object.FindObjectOfType<Mission>());
        Assert.Empty(TestRun.Errors());
    }

    // the missions' claims refused once (data/refused): a chest's claim refused leaves it takeable, taken by the next touch;
    // the achievements' receive-all refused leaves the cleared achievement takeable, taken by the next receive-all
    [Fact]
    public void ARefusedChestOrAchievementClaimStaysTakeable()
    {
        var server = TestRun.Lobby(TestRun.DataWith("refused"));
        TestRun.Touch(SideMenu, "Pub");
        HostRun.RunFrames(2);
        var mission = Object.FindObjectOfType<Mission>();
        var daily = mission.GetComponentsInChildren<QuestRowManager>(true).Single(m => m.Type == "daily");
        TestRun.Touch(daily.ListPanel.GetComponentsInChildren<QuestRow>(true).Single(r => r.id == "dq1"), "GetRewardButton");
        Assert.True(Answered(server, "asmt/finishQuestV2", 1), "asmt/finishQuestV2");
        TouchAway<CommonValuPopup>();
        var chest = daily.QuestPointBoard.RewardChestPanels[0];
        Assert.True(TestRun.FramesUntil(() => chest.RewardChestState == QuestPointBoard.RewardChestState.Obtainable, TimeSpan.FromSeconds(10)), "the chest reached");
        TestRun.Touch(chest.GameObject.transform);
        Assert.True(Answered(server, "asmt/takeQuestRewardV2", 1), "asmt/takeQuestRewardV2 (refused)");
        HostRun.RunFrames(2);
        Assert.Equal(QuestPointBoard.RewardChestState.Obtainable, chest.RewardChestState);
        TestRun.Touch(chest.GameObject.transform);
        Assert.True(Answered(server, "asmt/takeQuestRewardV2", 2), "asmt/takeQuestRewardV2");
        HostRun.RunFrames(2);
        Assert.Equal(QuestPointBoard.RewardChestState.Obtained, chest.RewardChestState);
        TouchAway<CommonValuPopup>();

        TestRun.Touch(mission, "AchievementTabButton");
        var achievement = mission.GetComponentInChildren<AchievementRow>();
        TestRun.Touch(mission, "AchievementRowManager/ReceiveAllButton");
        Assert.True(Answered(server, "asmt/finishAchieves", 1), "asmt/finishAchieves (refused)");
        HostRun.RunFrames(40); // the achievements' states are updated every 31 frames
        Assert.Equal(GameEnums.AsmtState.done, achievement.CurrAsmtState);
        Assert.True(achievement.transform.Find("ReceiveRewardButton").gameObject.activeSelf);
        TestRun.Touch(mission, "AchievementRowManager/ReceiveAllButton");
        Assert.True(Answered(server, "asmt/finishAchieves", 2), "asmt/finishAchieves");
        Assert.Equal(new[] { "{\"asmtIDs\":[\"ac1_1\"]}", "{\"asmtIDs\":[\"ac1_1\"]}" }, server.Calls.Where(c => c.Cmd == "asmt/finishAchieves").Select(c => c.PrmFunc));
        Assert.Empty(TestRun.Errors());
        TestRun.Touch(mission, "BackButton");
    }

    [Fact]
    public void TheBeginnerQuestsDayRewardIsTakenAndTheEventEntryOpens()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        TestRun.Touch(SideMenu, "BeginnersQuest");
        HostRun.RunFrames(2);
        var quest = Object.FindObjectOfType<BeginnersQuest>();
        const string Time = @"\d+\w( \d+\w)*", Left = "^" + Time + " left$"; // a time as the events' panels show it
        Assert.Matches(Left, quest.RemainNewbiePeriodText.text);
        BeginnersQuestRow[] Rows() => quest.ListPanel.GetComponentsInChildren<BeginnersQuestRow>(false).OrderBy(r => r.transform.GetSiblingIndex()).ToArray();
        // day 1's quests, the cleared one first; taken, it goes last and its points fill the gauge to the first reward
        Assert.Equal(new[] { GameEnums.AsmtState.done, GameEnums.AsmtState.doing }, Rows().Select(r => r.CurrAsmtState));
        TestRun.Touch(Rows()[0], "ReceiveRewardButton");
        Assert.True(Answered(server, "event/finishDailyEvent", 1), "event/finishDailyEvent");
        Assert.Equal("{\"deaID\":\"nb_1_1\"}", server.Calls.First(c => c.Cmd == "event/finishDailyEvent").PrmFunc);
        HostRun.RunFrames(2);
        Assert.Equal(new[] { GameEnums.AsmtState.doing, GameEnums.AsmtState.finish }, Rows().Select(r => r.CurrAsmtState));
        Assert.Equal("20/20", quest.PointGaugeText.text);
        TouchAway<CommonValuPopup>();
        // the full gauge's reward: event/takeDailyEventReward for its point, the reward shown, the point marked taken
        TestRun.Touch(quest, "PointRewardButtonAnimator");
        Assert.True(Answered(server, "event/takeDailyEventReward", 1), "event/takeDailyEventReward");
        Assert.Equal("{\"eventID\":\"NEWBIE\",\"point\":20}", server.Calls.Single(c => c.Cmd == "event/takeDailyEventReward").PrmFunc);
        Assert.Equal(new[] { 20 }, Contexts.sharedInstance.world.GetDailyEventEntity("NEWBIE").worldEventMgrDailyEvent.Value.pointRcvds);
        TouchAway<CommonValuPopup>();
        TestRun.Touch(quest, "CloseButton");

        // the event entry lists the attendance and connection-time events (each with its time left, as the beginner quest);
        // each row opens its popup: the attendance's days, today's (day 2) the only one offering its take, taken by its row
        // (event/takeLoginEventReward), then none; the connection time's reward, whose row (its 10 minutes connected) takes
        // it (event/takeConnTimeEventReward), its step, minutes and levels, and the time to its next step
        TestRun.Touch(SideMenu, "Event");
        HostRun.RunFrames(2);
        var entry = Object.FindObjectOfType<UI.Event.UIEventEntryMenu>();
        Assert.True(entry.transform.Find("Attendance").gameObject.activeSelf && entry.transform.Find("Accumulate").gameObject.activeSelf);
        Assert.Matches(Left, entry.transform.Find("Accumulate/TimeLimit/RemainTimeText").GetComponent<UnityEngine.UI.Text>().text);
        TestRun.Touch(entry, "Attendance/Button");
        HostRun.RunFrames(2);
        Assert.Matches(Left, Object.FindObjectOfType<UI.Event.UISevenDayAccessEventPopup>().RemainTimeText.text);
        var days = Object.FindObjectOfType<UI.Event.UISevenDayAccessEventPopup>().ListPanel.GetComponentsInChildren<UI.Event.AttendanceEventRow>().OrderBy(r => r.transform.GetSiblingIndex()).ToArray();
        bool[] Takes() => days.Select(r => r.transform.Find("ReceiveRewardButton").gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { true, false }, Takes());
        TestRun.Touch(days[0], "ReceiveRewardButton");
        Assert.True(Answered(server, "event/takeLoginEventReward", 1), "event/takeLoginEventReward");
        Assert.Equal("{\"eventID\":\"NEWONE\",\"day\":2}", server.Calls.Single(c => c.Cmd == "event/takeLoginEventReward").PrmFunc);
        HostRun.RunFrames(2);
        Assert.Equal(new[] { false, false }, Takes());
        TouchAway<CommonValuPopup>();
        TouchAway<UI.Event.UISevenDayAccessEventPopup>();
        TestRun.Touch(entry, "Accumulate/Button");
        HostRun.RunFrames(2);
        var connTime = Object.FindObjectOfType<UI.Event.UIAccumulatedAccessEventPopup>();
        Assert.Matches(Left, connTime.RemainTimeText.text);
        Assert.Matches("^Next reward in " + Time + "$", connTime.NextRewardTimeText.text); // the 120 minutes' step
        var row = connTime.ListPanel.GetComponentInChildren<Assets.Scripts.I.Event.AccumulateEventRow>();
        Assert.Equal(("Step 1", "10 min", "Lv.1~99"), (row.StepText.text.text, row.RequireTimeText.text.text, row.AccountLevelRangeText.text.text)); // CTR_NEW_10
        Assert.Equal(Assets.Scripts.I.Event.AccumulateEventRowState.Obtainable, row.State);
        TestRun.Touch(row, "ReceiveRewardButton");
        Assert.True(Answered(server, "event/takeConnTimeEventReward", 1), "event/takeConnTimeEventReward");
        Assert.Equal("{\"eventID\":\"CONNTIME_NEW\",\"day\":1,\"minute\":10}", server.Calls.Single(c => c.Cmd == "event/takeConnTimeEventReward").PrmFunc);
        Assert.Equal(Assets.Scripts.I.Event.AccumulateEventRowState.Obtained, row.State);
        TouchAway<CommonValuPopup>();
        TouchAway<UI.Event.UIAccumulatedAccessEventPopup>();
        TestRun.Touch(entry, "CloseButton");
        HostRun.RunFrames(2);
        Assert.Null(Object.FindObjectOfType<UI.Event.UIEventEntryMenu>());
        Assert.Empty(TestRun.Errors());
    }

    // a player (connection level 1) whom no connection-time tier's level band holds (data/conntime: the tiers from level 10):
    // the event entry's popup shows no rows and no next step, throwing nothing, and goes by the back key
    [Fact]
    public void TheConnectionTimePopupOfAPlayerInNoTiersBandShowsNoRows()
    {
        TestRun.Lobby(TestRun.DataWith("conntime"));
        TestRun.Errors();
        TestRun.Touch(SideMenu, "Event");
        HostRun.RunFrames(2);
        var entry = Object.FindObjectOfType<UI.Event.UIEventEntryMenu>();
        TestRun.Touch(entry, "Accumulate/Button");
        HostRun.RunFrames(5);
        var connTime = Object.FindObjectOfType<UI.Event.UIAccumulatedAccessEventPopup>();
        Assert.Empty(connTime.ListPanel.GetComponentsInChildren<Assets.Scripts.I.Event.AccumulateEventRow>());
        Assert.False(connTime.NextRewardTimeTextPanel.activeSelf);
        Assert.Empty(TestRun.Errors());
        TestRun.Leave(connTime, under: entry);
        Assert.Empty(TestRun.Errors());
    }

    // the new player (TutorialTests.NewPlayer) began today: once the opening lesson is over, the greeting on the main tab
    // opens the attendance window, which takes day 1's login reward, once
    [Fact]
    public void TheAttendanceGreetingTakesTodaysLoginRewardOnce()
    {
        var server = TestRun.Lobby(TutorialTests.NewPlayer);
        TutorialTests.PlayOpeningLesson(server);
        Assert.True(Answered(server, "event/takeLoginEventReward", 1), "event/takeLoginEventReward");
        Assert.Equal("{\"eventID\":\"NEWONE\",\"day\":1}", server.Calls.Single(c => c.Cmd == "event/takeLoginEventReward").PrmFunc);
        var window = Object.FindObjectOfType<UI.AttendanceEventWindowComponents.AttendanceEventWindow>();
        Assert.Equal(new[] { UI.AttendanceEventWindowComponents.AttendanceCellState.AfterAttendanceChecked, UI.AttendanceEventWindowComponents.AttendanceCellState.BeforeCheckingAttendance },
            window.CellRoot.GetComponentsInChildren<UI.AttendanceEventWindowComponents.AttendanceCell>(true).Select(c => c.State));
        Assert.True(TestRun.FramesUntil(() => server.Logs.Any(l => l.Contains("event_reward")), TimeSpan.FromSeconds(10)), "the event_reward game log");
        TouchAway<CommonValuPopup>();
        TestRun.Leave(window.GetComponent<UI.AboutEventWindow>());
        HostRun.RunFrames(30);
        Assert.Single(server.Calls.Where(c => c.Cmd == "event/takeLoginEventReward"));
        Assert.Null(Object.FindObjectOfType<FF.GreetingUIOpener>());
    }
}
