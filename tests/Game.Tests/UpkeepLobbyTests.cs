using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// From the program's start: the world upkeep in the lobby, the game logs and the local pushes of a pause, the
// server clock and its errors (maintenance at the title and in the lobby, a server not ready), the play bot and the debug console of a
// test build; and the rules they rest on (profile batches, the clock, sequenced calls).
[Collection("Engine")]
public class UpkeepLobbyTests
{
    static readonly Contexts C = Contexts.sharedInstance;

    static double Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;

    static string[] Sent(GameServer.GameServerStandIn server, string call) => server.Requests.Where(r => r.EndsWith(call)).ToArray();

    static bool Frames(Func<bool> condition) => TestRun.FramesUntil(condition, TimeSpan.FromSeconds(30));

    // ---- The world's upkeep ----

    [Fact]
    public void TheLobbysWorldAsksForPlayersProfilesInOneBatchEveryThirtyOneFrames()
    {
        var server = TestRun.Lobby();
        // two players shown at once (a ranking, a friend list): their profiles are asked together
        C.world.TriggerSocialUserQuery("upkeepA");
        C.world.TriggerSocialUserQuery("upkeepB");
        int asked = 0, frame = 0;
        bool Asked() => (asked = server.Calls.Count(c => c.Cmd == "social/getPlayerInfos" && c.PrmFunc == "{\"plGaUIDs\":[\"upkeepA\",\"upkeepB\"]}")) > 0;
        Assert.True(Frames(Asked), "no profile batch");
        frame = Time.frameCount;
        // the stand-in does not know them: they are asked again, 31 frames on
        Assert.True(Frames(() => Asked() && asked == 2), "not asked again");
        Assert.InRange(Time.frameCount - frame, 28, 36);
        foreach (var id in new[] { "upkeepA", "upkeepB" }) C.world.GetSocialUserEntity(id).Destroy();
    }

    // ---- Game logs and local pushes ----

    [Fact]
    public void TheLaunchLogsReachTheLogServerAndAPauseSchedulesTheLocalPushesThatTheResumeCancels()
    {
        var server = TestRun.Lobby();
        var names = server.Logs.SelectMany(l => JsonNode.Parse(l)["prmFunc"]["logs"].AsArray().Select(x => (string)x["name"])).ToArray();
        Assert.Equal(1, names.Count(n => n == "common_register"));
        Assert.Equal(1, names.Count(n => n == "common_login"));

        // the player agrees to pushes and night pushes in the option menu
        TestRun.Errors();
        var menu = LaunchTests.OpenOptionMenu();
        var agrees = Contexts.sharedInstance.start;
        if (!agrees.startAccountAgrees.Agrees.push) TestRun.Touch(menu, "pushToggleAnim");
        Assert.True(Frames(() => agrees.startAccountAgrees.Agrees.push), "push not agreed");
        if (!agrees.startAccountAgrees.Agrees.pushnight) TestRun.Touch(menu, "nightPushToggleAnim");
        Assert.True(Frames(() => agrees.startAccountAgrees.Agrees.pushnight), "night push not agreed");
        TestRun.Leave(menu, () => TestRun.Touch(menu, "CloseButton"));
        HostRun.RunFrames(10); // a game button takes no touch for a while after one
        Assert.Empty(TestRun.Errors());

        // then leaves the game: the idle reward's pushes are scheduled (the area's stack is
        // full in 10 x 30 s; that is more than half the 500 s limit, so the half-time one goes too, not the full-time one)
        var platform = (NotificationSamples.MemoryGameNotificationsPlatform)UnityEngine.Object.FindObjectOfType<FF.LocalNotiController>().manager.Platform;
        HostLoop.Focus(false);
        HostLoop.Pause(true);
        var pushes = platform.ScheduledNotifications.ToArray();
        Assert.Equal(new[] { "LOCALPUSH_MSG_REWARD_FULL", "LOCALPUSH_MSG_REWARD_12H" }, pushes.Select(n => n.Body));
        Assert.All(pushes, n => Assert.Equal("LOCAL_PUSH_OFFLINE_REWARD_TITLE", n.Title));
        Assert.InRange((pushes[0].DeliveryTime.Value - DateTime.Now).TotalSeconds, 300 - 60, 300);
        Assert.InRange((pushes[1].DeliveryTime.Value - DateTime.Now).TotalSeconds, 250 - 60, 250);
        // back in the game: they are cancelled
        HostLoop.Pause(false);
        HostLoop.Focus(true);
        Assert.Empty(platform.ScheduledNotifications);
    }

    // ---- The server clock, maintenance, a server not ready ----

    [Fact]
    public void MaintenanceAtTheTitleRefusesItsTouchWithItsPopupWhoseCloseTakesThePlayerBackToTheTitle()
    {
        var server = TestRun.Start();
        TestRun.Errors();
        // frames without the host's touches: the test is the player at the title (it takes a touch once the player is known)
        bool AtTitle() => C.start.startLaunchState.Value == global::Start.LaunchState.StartingWaiting && C.start.startJoinState.Value == global::Start.JoinState.JoinWaiting;
        LaunchTests.Until(AtTitle, "no title");
        // the server goes down for maintenance while the player is at the title; the player's touch on it logs in
        var end = Math.Floor(Now) + 3600;
        var lc = C.meta.LocalConfigService.GetLanguageCode();
        server.Maintenance = (JsonObject)JsonNode.Parse($"{{\"localMsgs\":[{{\"lc\":\"xx\",\"msg\":\"OTHER\"}},{{\"lc\":\"{lc}\",\"msg\":\"Back at nine\"}}],\"endDateT\":{end}}}");
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<LoadingSceneUI>(), "TouchToStartArea");
        var popups = UI.SystemPopup.Instance;
        LaunchTests.Until(() => popups.IsPopupOn, "no maintenance popup");
        var popup = popups.PopupBase.GetChild(0).GetComponent<UI.Popup.ServerCheckPopup>();
        Assert.Equal("MAINTN_POPUP_TITLE", popup.textTitle.text.text);
        Assert.Equal("Back at nine", popup.textDesc.text.text);
        Assert.StartsWith("00:59:", popup.textTimeLeft.text.text);
        Assert.Single(Sent(server, "player/login"));

        // the maintenance is over and the player closes the popup: the title again (the account and the server list
        // anew), and the player's next touch on it logs in and goes on to the lobby
        server.Maintenance = null;
        TestRun.Touch(popup, "CloseButton");
        Assert.Equal(0, popups.PopupBase.childCount);
        LaunchTests.Until(() => AtTitle() && Sent(server, "account/access").Length == 2, "not back at the title");
        Assert.Empty(TestRun.Errors());
        TestRun.Touch(UnityEngine.Object.FindObjectOfType<LoadingSceneUI>(), "TouchToStartArea");
        Assert.True(TestRun.FramesUntil(() => C.start.startLaunchState.Value >= global::Start.LaunchState.MainMenuViewReady, TimeSpan.FromMinutes(1)), "not back in the lobby");
        Assert.Equal(2, Sent(server, "player/login").Length);
        Assert.Empty(TestRun.Errors());
        HostRun.RunFrames(10);
    }

    [Fact]
    public void MaintenanceInTheLobbyShowsItsPopupAndItsCloseRebootsToTheTitle()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        int logins = Sent(server, "player/login").Length, friends = Sent(server, "friend/queryFriends").Length;
        var end = Math.Floor(Now) + 1800;
        server.Maintenance = (JsonObject)JsonNode.Parse($"{{\"localMsgs\":[{{\"lc\":\"{C.meta.LocalConfigService.GetLanguageCode()}\",\"msg\":\"Back soon\"}}],\"endDateT\":{end}}}");
        // the player turns the push agreement in the option menu (a sequenced call): it is refused
        TestRun.Touch(LaunchTests.OpenOptionMenu(), "pushToggleAnim");
        var popups = UI.SystemPopup.Instance;
        Assert.True(Frames(() => popups.IsPopupOn), "no maintenance popup");
        var popup = popups.PopupBase.GetChild(0).GetComponent<UI.Popup.ServerCheckPopup>();
        Assert.Equal("MAINTN_POPUP_TITLE", popup.textTitle.text.text);
        Assert.Equal("Back soon", popup.textDesc.text.text);
        Assert.StartsWith("00:29:", popup.textTimeLeft.text.text);

        // its close reboots the game (the refused call goes with the session); once the maintenance is over, the
        // relaunch's touch logs in again (its sequenced calls go) and reaches the lobby
        TestRun.Touch(popup, "CloseButton");
        Assert.True(Frames(() => C.start.startLaunchState.Value < global::Start.LaunchState.PrepareWorld), "no reboot");
        server.Maintenance = null;
        TestRun.Lobby();
        Assert.Equal(logins + 1, Sent(server, "player/login").Length);
        Assert.Equal(friends + 1, Sent(server, "friend/queryFriends").Length);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UI.OptionMenu>());
        Assert.Empty(TestRun.Errors());
    }

    /// <summary>The side menu's friend button, touched: the friends' query (a sequenced call of the lobby's session) goes,
    /// and its answer opens the friend menu.</summary>
    static void Friends() => TestRun.Touch(UnityEngine.Object.FindObjectOfType<UI.MainBattle.UIBattleScreenSideMenu>(), "Friend");

    static bool Answered() => UnityEngine.Object.FindObjectOfType<UI.FriendMenu>() != null;

    [Fact]
    public void AServerNotReadyIsTriedFiveTimesMoreThenTheNetworkErrorsOKSendsItAgain()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        int sent = Sent(server, "friend/queryFriends").Length;
        server.CmdError = "CMDERR_SERVER_NOT_READY";
        try
        {
            Friends();
            Assert.True(Frames(() => UI.SystemPopup.Instance.IsPopupOn), "no network error popup");
            Assert.Equal(sent + 6, Sent(server, "friend/queryFriends").Length);
            Assert.False(Answered());
        }
        finally { server.CmdError = null; }
        // the player taps OK: the call goes again and is answered
        var box = UI.SystemPopup.Instance.PopupBase.GetChild(0).GetComponent<UI.MsgPopup>();
        Assert.Equal("Network Error. Please Retry.", box._messageText.text.text);
        TestRun.Touch(box, "_okButtonPanel/Button");
        Assert.False(UI.SystemPopup.Instance.IsPopupOn);
        Assert.True(Frames(Answered), "not answered after OK");
        Assert.Equal(sent + 7, Sent(server, "friend/queryFriends").Length);
        LaunchTests.Back<UI.FriendMenu>();
        Assert.Empty(TestRun.Errors());

        // offline, a call is not sent but parked behind the same popup; OK sends it
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            Friends();
            Assert.True(Frames(() => UI.SystemPopup.Instance.IsPopupOn), "no network error popup offline");
            HostRun.RunFrames(30);
        }
        finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
        Assert.Equal(sent + 7, Sent(server, "friend/queryFriends").Length);
        TestRun.Touch(UI.SystemPopup.Instance.PopupBase.GetChild(0), "_okButtonPanel/Button");
        Assert.True(Frames(Answered), "not answered after going online");
        LaunchTests.Back<UI.FriendMenu>();
        Assert.Empty(TestRun.Errors());
    }

    [Fact]
    public void TheServerClockOnlyMovesForwardAndTheGameTimeKeepsThePlayersSlip()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var saved = C.start.startSavedTimes.Server;
        try
        {
            // a server clock an hour behind is not followed; one ahead is
            server.ClockOffset = -3600;
            Friends();
            Assert.True(Frames(Answered));
            Assert.Equal(saved, C.start.startSavedTimes.Server);
            LaunchTests.Back<UI.FriendMenu>();
            server.ClockOffset = 30;
            Friends();
            Assert.True(Frames(Answered));
            Assert.InRange(C.start.startSavedTimes.Server, Now + 25, Now + 31);
            HostRun.RunFrames(2);
            // the estimate goes on with the real time from there, and the game time is it with the player's slip
            Assert.InRange(C.start.startEstimatedServerTime.Value, Now + 25, Now + 31);
            Assert.InRange(C.start.startGameTime.Value - C.start.startUserTimeSlip.Value, C.start.startEstimatedServerTime.Value - 1, C.start.startEstimatedServerTime.Value);
            LaunchTests.Back<UI.FriendMenu>();
        }
        finally { server.ClockOffset = 0; }
        Assert.Empty(TestRun.Errors());
    }

    [Fact]
    public void SequencedCallsGoOneAtATimeAndAReplayedNumberFailsItsCallAndDropsTheQueuedOnes()
    {
        var server = TestRun.Lobby();
        var s = C.start.Server;
        var log = new System.Collections.Generic.List<string>();
        int Call(string name) => s.CallSeqNoAPI("friend/queryFriends", new FF.Param.FriendQueryFriends(), _ => log.Add(name + " ok"), _ => log.Add(name + " fail"));
        Assert.True(Frames(() => !s.IsPendingSeqNoResp() && !s.HasSeqNoInQueue));

        // two calls queued at once go out one after the other, with increasing numbers (the stand-in refuses a gap)
        int first = Call("a1");
        Assert.Equal(first + 1, Call("a2"));
        Assert.True(Frames(() => log.Count == 2), "the two calls were not answered");
        Assert.Equal(new[] { "a1 ok", "a2 ok" }, log);

        // the client counts again from a number the server has already taken: the replayed call fails, the one queued
        // behind it is dropped unsent, and the queue moves on
        s.SetupForSession(s.PlayerGUID, s.SessionKey, first + 1, s.LastActionDate);
        log.Clear();
        int sent = Sent(server, "friend/queryFriends").Length;
        Call("b");
        Call("c");
        Assert.True(Frames(() => log.Count == 2), "the replayed call was not answered");
        Assert.Equal(new[] { "c fail", "b fail" }, log);
        Assert.Equal(sent + 1, Sent(server, "friend/queryFriends").Length);

        // the queue goes on with the server's next number
        log.Clear();
        Assert.Equal(first + 2, Call("d"));
        Assert.True(Frames(() => log.Count == 1), "the call after the replay was not answered");
        Assert.Equal(new[] { "d ok" }, log);
    }

    // ---- The play bot and the debug console of a test build ----

    [Fact]
    public void ATestBuildsPlayBotTouchesThroughTheLaunchAndItsDebugConsoleHasTheGamesContexts()
    {
        // no player touches: the bot's script (the config's playBot.launchScript) touches the title and the test menu
        TestRun.Lobby(null, "AutoEnterScript");
        Assert.True(global::Build.IsTestBuild);
        Assert.True(FF.GameInst.BotManager != null, "the bot manager did not outlive its first scene");
        Assert.NotNull(FF.GameInst.BotManager.GetComponent<FF.PlayBot.BotScripts.AutoEnterScript>());
        // past the test menu, its script touches no more
        var touches = new System.Collections.Generic.List<string>();
        foreach (var step in new[] { "LoadingSceneReady", "TestMainSceneReady" }) FF.GameInst.BotManager.Step(step, null, (run, data) => touches.Add(run));
        Assert.Empty(touches);
        var console = UnityEngine.Object.FindObjectOfType<FF.Debug.DebugConsole>();
        Assert.NotNull(console);
        Assert.Same(C, console._contexts);
        TestRun.Stop();
    }
}
