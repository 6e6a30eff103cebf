using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// J4 consent, J5 server choice, J8 logout, J41 test-build automation: through the game's own calls
// (StartContext, WorldContext, StartInitSystem, the consent popups, the SDK bridge, the play bot)
// against the server stand-in on tests/Game.Tests/data/account (account/refused for the refusals).
[Collection("Engine")]
public class AccountTests
{
    const string Mode = "accounttest";

    /// <summary>The account record as EntitasSystem.Start sets it up and StartInitSystem loads it.</summary>
    static Start.AccInfoLoadService AccInfo()
    {
        var acc = new Start.AccInfoLoadService();
        acc.SetServerMode(Mode);
        ((Start.IAccInfoLoadService)acc).LoadAccInfo();
        return acc;
    }

    // J4: the e-mail consent's send and check (AccGDPRAgeCertificateProcPopup), then the option menu's push toggle.
    [Fact]
    public void ConsentMailIsSentAndCheckedAndThePushToggleStoresTheServersAgreements()
    {
        using var s = new TestSession("account");
        string key = null, checkedKey = null;
        Contexts.Start.CallAccountSendGdprAuthEmail("me@example.com", "DE", k => key = k, e => key = "failed " + e);
        Assert.True(TestSession.Frames(() => key != null), "account/sendGdprAuthEmail was not answered");
        Assert.Equal("mailkey-1", key);
        Contexts.Start.CallAccountCheckGdprAuthEmail(key, k => checkedKey = k, e => checkedKey = "failed " + e);
        Assert.True(TestSession.Frames(() => checkedKey != null), "account/checkGdprAuthEmail was not answered");
        Assert.Equal("mailkey-1", checkedKey);

        Contexts.Start.ReplaceStartAccountAgrees(new AccountAccess.Account.Agrees { service = true, policy = true });
        AccountSetAgree res = null;
        Contexts.World.CallSetAgree("push", true, r => res = r);
        Assert.True(TestSession.Frames(() => res != null), "account/setAgree was not answered");
        Assert.True(Contexts.Start.startAccountAgrees.Agrees.push);
        Assert.Same(res.newAgrees, Contexts.Start.startAccountAgrees.Agrees);
        Assert.Single(s.Sent("account/setAgree"));
    }

    // J4 refusals: a refused mail or check hands the server's code to the failure callback (the popups' text key suffix).
    [Fact]
    public void ARefusedConsentMailOrCheckGivesTheServersErrorCode()
    {
        using var s = new TestSession("account/refused");
        var got = new List<string>();
        Contexts.Start.CallAccountSendGdprAuthEmail("bad", "DE", k => got.Add("sent " + k), e => got.Add("send failed " + e));
        Assert.True(TestSession.Frames(() => got.Count == 1), "account/sendGdprAuthEmail was not answered");
        Contexts.Start.CallAccountCheckGdprAuthEmail("mailkey-1", k => got.Add("checked " + k), e => got.Add("check failed " + e));
        Assert.True(TestSession.Frames(() => got.Count == 2), "account/checkGdprAuthEmail was not answered");
        Assert.Equal(new[] { "send failed EMAIL_INVALID", "check failed AUTH_NOT_DONE" }, got);
    }

    // J5: the title's server list starts on the last server logged in to; a cell picks another; the lobby's switch
    // (ServerRow.OnClick -> StartContext.GotoServer) keeps the server for the next start.
    [Fact]
    public void TheServerListStartsOnTheLastLoginAndAPickedServerIsKeptForTheNextStart()
    {
        using var s = new TestSession("account");
        var start = Contexts.Start;
        start.ReplaceStartAccInfoService(AccInfo());
        start.ReplaceStartLaunchState(Start.LaunchState.CheckingServerList);
        start.ReplaceStartQueryServerListState(Start.QueryServerListState.Init);
        var init = new Start.StartInitSystem(Contexts.sharedInstance);
        Assert.True(TestSession.Frames(() => { init.Execute(); return start.startLaunchState.Value == Start.LaunchState.StartingWaiting; }), "the server list was not taken");
        var list = start.startLoginServerInfo.loginServerInfo;
        Assert.Equal(2, list.curServerId);

        var template = AssetFactory.MakePrefab("ServerInfoCell", typeof(ServerInfoCell));
        var cell = UnityEngine.Object.Instantiate(template).GetComponent<ServerInfoCell>();
        cell.workGroup = new WorkGroup[0];
        bool picked = false;
        cell.Init(1, DateTime.UtcNow.Ticks, () => picked = true);
        cell.OnClick();
        Assert.True(picked);
        Assert.Equal(1, list.curServerId);

        start.GotoServer("1");
        Assert.Equal("1", AccInfo().GetAccInfo().LastServerID);
        start.startAccInfoService.accInfoLoad.ClearAccInfo();
        UnityEngine.Object.Destroy(cell.gameObject);
    }

    // J5 rule: with no login on any server, the list starts on the newest opened one ("date hh-mm-ss" open times).
    [Fact]
    public void WithoutAnyLoginTheServerListStartsOnTheNewestServer()
    {
        var servers = new List<FF.Res.ServerInfo>
        {
            new FF.Res.ServerInfo { server_id = 1, open_time = "2026-01-01 10-00-00" },
            new FF.Res.ServerInfo { server_id = 5, open_time = "2026-03-01 10-00-00" },
            new FF.Res.ServerInfo { server_id = 4, open_time = "2026-02-01 10-00-00" },
        };
        var list = new LoginServerInfoParse(servers, new List<FF.Res.LoginInfo>());
        Assert.Equal(5, list.curServerId);
        Assert.Equal("2026-03-01 10:00:00", list.GetCurServerInfo().open_time);
        Assert.Null(list.GetCurLoginInfo());
    }

    // J4 rule (AccGDPRAgePopup): the age bar has one step per year; at 16 or over, closing confirms the age.
    [Fact]
    public void AnAgeOfSixteenOrOverIsConfirmedWhenTheAgePickerCloses()
    {
        TestRun.Ready();
        var popup = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("AccGDPRAgePopup", typeof(UI.Popup.AccGDPRAgePopup))).GetComponent<UI.Popup.AccGDPRAgePopup>();
        bool confirmed = false, closed = false;
        popup.Build(new UnityEngine.Events.UnityAction(() => confirmed = true));
        popup.closeCallback = () => closed = true;
        Assert.Equal(100, popup.scrollBar.numberOfSteps);
        popup.scrollBar.value = 0.16f;
        popup.OnValueChanged();
        Assert.Equal("16", popup.textAge.text);
        popup.OnClose();
        Assert.True(confirmed && closed);
        UnityEngine.Object.Destroy(popup.gameObject);
    }

    // J4 rule (AccServiceAgreementPopup): the popup accepts every agreement at once and hides itself; half a second
    // later the agreements are stored, next to the key of an earlier e-mail check, and the consent flow goes on.
    [Fact]
    public void TheServiceAgreementPopupAcceptsEveryAgreementAndKeepsTheMailKey()
    {
        TestRun.Ready();
        if (!Contexts.sharedInstance.meta.hasMetaTextService) Contexts.sharedInstance.meta.ReplaceMetaTextService(new Meta.TextService());
        Contexts.Start.ReplaceStartAccPolicyInfo("mailkey-1", null);
        var popup = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("AccServiceAgreementPopup", typeof(UI.Popup.AccServiceAgreementPopup))).GetComponent<UI.Popup.AccServiceAgreementPopup>();
        bool next = false;
        popup.Build(new UnityEngine.Events.UnityAction(() => next = true));
        Assert.False(popup.gameObject.activeSelf);
        Assert.True(TestSession.Frames(() => next), "the agreements were not taken");
        var info = Contexts.Start.startAccPolicyInfo;
        Assert.Equal("mailkey-1", info.certificateRandomKey);
        Assert.True(info.agrees.service && info.agrees.policy && info.agrees.push && info.agrees.pushnight);
        UnityEngine.Object.Destroy(popup.gameObject);
    }

    // J4 -> J3: a new account is created with what the consent popups took: their agreements and the e-mail
    // check's key (StartInitSystem.StartJoin).
    [Fact]
    public void ANewAccountIsCreatedWithTheConsentChoicesAndTheMailKey()
    {
        using var s = new TestSession("account");
        var start = Contexts.Start;
        var acc = AccInfo();
        acc.ClearAccInfo();
        start.ReplaceStartAccInfoService(acc);
        start.ReplaceStartAccPolicyInfo("mailkey-1", new FF.Param.AccountCreate.Agrees { service = true, policy = true, push = false, pushnight = true });
        start.ReplaceStartLocationQueryState(Start.LocationQueryState.Success, "JP");
        start.ReplaceStartLaunchState(Start.LaunchState.ASSBDLoaded);
        var init = new Start.StartInitSystem(Contexts.sharedInstance);
        var before = s.Server.Calls.Count(c => c.Cmd == "account/create"); // the session's own account
        init.Execute();
        Assert.True(TestSession.Frames(() => s.Server.Calls.Count(c => c.Cmd == "account/create") > before), "account/create was not sent");
        var sent = System.Text.Json.Nodes.JsonNode.Parse(s.Server.Calls.Last(c => c.Cmd == "account/create").PrmFunc);
        Assert.Equal("mailkey-1", (string)sent["gdprAuthKey"]);
        Assert.Equal((true, true, false, true), ((bool)sent["agrees"]["service"], (bool)sent["agrees"]["policy"], (bool)sent["agrees"]["push"], (bool)sent["agrees"]["pushnight"]));
        start.RemoveStartAccPolicyInfo();
    }

    // J8: the lobby's logout clears the battles, the SDK's logout stops the backends (chat channels dropped) and
    // reboots into Launch1Scene; back at the title the session's player is gone and the state is InTitle.
    [Fact]
    public void LogoutClearsBattlesStopsTheBackendsAndGoesBackToTheTitle()
    {
        using var s = new TestSession("account");
        using var chatServer = new GameServer.ChatServer().Start();
        var chat = new GameObject("ChatManager").AddComponent<FENVOLIA.Backend.Chat.ChatManager>();
        HostLoop.RunFrames(1);
        Contexts.Start.ReplaceStartBackendService(s.FFServer, null, chat);
        var serverChat = new FF.GameOpera.JsonObject.ChatServer { category = "server", type = "", channelNo = 7, address = "127.0.0.1", port = chatServer.Port, enabled = true };
        chat.EnsureChannels(s.Login.guid, s.Login.sesKey, new[] { new FENVOLIA.Backend.Chat.ChannelInfo(serverChat, serverChat.ChannelID) });
        Assert.NotNull(chat.GetChannelStatusForChannel(serverChat.ChannelID));
        if (!Contexts.sharedInstance.meta.hasMetaTimeService) Contexts.sharedInstance.meta.ReplaceMetaTimeService(new Meta.UnityTimeService());
        var sceneHelper = FFScene.SceneHelper.Instance ? null : new GameObject("SceneHelper").AddComponent<FFScene.SceneHelper>();
        var builder = SceneManager.SceneBuilder;
        SceneManager.SceneBuilder = null; // Launch1Scene is loaded empty: the reboot itself is the launch test's
        try
        {
            // UIBattle's logout first clears every battle, one frame apart
            var events = Contexts.World.GetGroup(WorldMatcher.WorldBattleStatusChangedEvent);
            var before = new HashSet<WorldEntity>(events.GetEntities());
            Contexts.Battle("IdleBattle").CreateEntity();
            Contexts.BattleManager("MainBattle").CreateEntity();
            bool cleared = false;
            s.FFServer.StartCoroutine(Run(UIBattle.ClearBattleContexts(), () => cleared = true));
            Assert.True(TestSession.Frames(() => cleared), "the battles were not cleared");
            var offs = events.GetEntities().Where(e => !before.Contains(e)).OrderBy(e => e.creationIndex).ToArray();
            Assert.Equal(GameConsts.BattleNameConst.BattleNames, offs.Select(e => e.worldBattleStatusChangedEvent.BattleName));
            Assert.All(offs, e => Assert.False(e.worldBattleStatusChangedEvent.Activate));
            Assert.Equal(0, Contexts.Battle("IdleBattle").count);
            Assert.Equal(0, Contexts.BattleManager("MainBattle").count);

            JalsaViaSDKBase.InitNJSDK().LogoutGame();
            Assert.True(TestSession.Frames(() => FFScene.SceneHelper.Instance.LastLoadedSceneName == "Launch1Scene"), "the logout did not reboot");
            Assert.True(s.FFServer.IsServerStopped);
            Assert.Null(chat.GetChannelStatusForChannel(serverChat.ChannelID));
            foreach (var e in offs) e.Destroy();
        }
        finally
        {
            SceneManager.SceneBuilder = builder;
            UnityEngine.Object.Destroy(chat.gameObject);
            if (sceneHelper) UnityEngine.Object.Destroy(sceneHelper.gameObject); // the host's scene makes its own
        }

        // from the battle scene back to the loading scene (EntitasSystem.ProcSceneChange): the title again
        var start = Contexts.Start;
        start.ReplaceStartPlayerInst(s.Login.guid, "acckey");
        start.ReplaceStartAccountPlayers(new List<AccountPlayer>());
        start.ReplaceStartJoinState(Start.JoinState.JoinWaiting, false);
        start.ReplaceStartLoginState(Start.LoginState.LOGGED_IN, null);
        var entitas = new GameObject("EntitasSystem");
        entitas.SetActive(false); // no Awake: only its scene-change rule runs here
        var system = entitas.AddComponent<EntitasSystem>();
        typeof(EntitasSystem).GetMethod("ProcSceneChange", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(system, new object[] { "BattleScene", "LoadingScene" });
        Assert.False(s.FFServer.IsServerStopped);
        Assert.Equal(Start.LaunchState.InTitle, start.startLaunchState.Value);
        Assert.Equal(Start.LoginState.INIT, start.startLoginState.Value);
        Assert.Equal(Start.JoinState.AccountCreating, start.startJoinState.Value);
        Assert.False(start.hasStartPlayerInst);
        Assert.False(start.hasStartAccountPlayers);
        UnityEngine.Object.Destroy(entitas);
        if (SceneManager.GetSceneByName("Launch1Scene").isLoaded) SceneManager.UnloadSceneAsync("Launch1Scene");
        HostLoop.RunFrame();
    }

    static System.Collections.IEnumerator Run(System.Collections.IEnumerator inner, Action done)
    {
        yield return inner;
        done();
    }

    // J41: the play bot's AutoEnterScript (set by playBot.launchScript) touches next on the title, then on the
    // test menu, in that order only; the test menu's reset drops the saved account.
    [Fact]
    public void ThePlayBotTouchesThroughTitleAndTestMenuAndTheTestResetDropsTheAccount()
    {
        TestRun.Ready();
        var config = new Meta.LocalConfigService();
        config.Load();
        config.LocalConfig.playBot.launchScript = "AutoEnterScript";
        Contexts.sharedInstance.meta.ReplaceMetaLocalConfigService(config);
        var bot = new GameObject("BotManager").AddComponent<FF.PlayBot.BotManager>();
        HostLoop.RunFrames(1);
        Assert.Same(bot, GameInst.BotManager);
        bot.SetupLaunch();
        HostLoop.RunFrames(1);

        var touches = new List<string>();
        void Step(string id) => GameInst.BotManager.Step(id, null, (run, data) => touches.Add(id + ":" + run));
        Step("TestMainSceneReady"); // too early: ignored
        Step("LoadingSceneReady");
        Step("LoadingSceneReady"); // already past the title: ignored
        Step("TestMainSceneReady");
        Step("BattleSceneReady");
        Step("LoadingSceneReady");
        Assert.Equal(new[] { "LoadingSceneReady:TouchNext", "TestMainSceneReady:TouchNext" }, touches);
        UnityEngine.Object.Destroy(bot.gameObject);
        config.LocalConfig.playBot.launchScript = "";

        var acc = AccInfo();
        Contexts.Start.ReplaceStartAccInfoService(acc);
        acc.SetLastServerID("9");
        Assert.True(((Start.IAccInfoLoadService)AccInfo()).HasAccInfoSaved());
        var reset = new FFInput.TestMain.ResetAccInfoSystem(Contexts.sharedInstance);
        var input = Contexts.sharedInstance.input.CreateEntity();
        input.isFFInputTestMainResetAccInfo = true;
        reset.Execute();
        Assert.False(((Start.IAccInfoLoadService)AccInfo()).HasAccInfoSaved());
        Assert.False(input.isEnabled);
    }
}
