using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using LaunchState = Start.LaunchState;
using ButtonState = ButtonComponents.DarkableButtonComponents.ButtonState;

// Consent, server choice, bundle download, logout, options: played from the program's start and lobby,
// through what the player touches.
[Collection("Engine")]
public class LaunchTests
{
    static readonly string Jp = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "launch-jp");
    static StartContext Start => Contexts.sharedInstance.start;
    static LaunchState State => Start.startLaunchState.Value;

    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>Frames without the host's own touches (the test is the player), until the condition holds.</summary>
    internal static void Until(Func<bool> condition, string what)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!condition() && clock.Elapsed < TimeSpan.FromMinutes(1)) { HostLoop.RunFrame(); Thread.Sleep(1); }
        Assert.True(condition(), what + " (launch state " + State + ")");
    }

    static string[] Sent(GameServer.GameServerStandIn server, string cmd) => server.Calls.Where(c => c.Cmd == cmd).Select(c => c.PrmFunc).ToArray();

    /// <summary>The option menu as the account board's button opens it.</summary>
    internal static UI.OptionMenu OpenOptionMenu()
    {
        TestRun.Touch(Find<UI.BoardAccountInfo>(), "accountLevelUpRewardButton");
        HostRun.RunFrames(5);
        return Find<UI.OptionMenu>();
    }

    static bool Toasted(string textID) => UnityEngine.Object.FindObjectsOfType<UI.ToastMessage>().Any(t => t.Text.text.text == Contexts.Meta.TextService.Get(textID));

    static string LoggedInServer => Contexts.sharedInstance.world.GetUserSelf().worldUserAccountInfo.ServerID;

    // A new player in Japan (the CDN's country header) passes Launch3Scene, then the consent step: the age check
    // (12, by the + and - buttons), under 16 the guardian's e-mail check (an empty address is refused by the popup; the
    // mail is sent and checked), the service agreement; the account is created with the country, the agreements and the
    // e-mail key.
    [Fact]
    public void ANewPlayerInJapanGoesThroughLaunch3SceneAndTheConsentPopups()
    {
        var scenes = new List<string>();
        Action<Scene, LoadSceneMode> loaded = (s, m) => scenes.Add(s.name);
        var server = TestRun.Start(Jp);
        SceneManager.sceneLoaded += loaded;
        try
        {
            Until(() => Find<UI.Popup.AccGDPRAgePopup>() != null, "the age popup did not open");
            Assert.Equal(new[] { "Launch3Scene", "LoadingScene" }, scenes.Where(n => n != "Launch2Scene"));
            Assert.Empty(TestRun.Errors());
            var age = Find<UI.Popup.AccGDPRAgePopup>();
            for (int i = 0; i < 13; i++) TestRun.Touch(age, "AddAgeButton");
            TestRun.Touch(age, "SubAgeButton");
            Assert.Equal("12", age.textAge.text);
            TestRun.Touch(age, "ConfirmButton");
            HostLoop.RunFrame();
            TestRun.Touch(Find<UI.Popup.AccGDPRAgeCertificatePopup>(), "CertificateButton");
            HostLoop.RunFrame();
            var mail = Find<UI.Popup.AccGDPRAgeCertificateProcPopup>();
            TestRun.Touch(mail, "SendMailButton");
            HostLoop.RunFrames(3);
            Assert.Contains(UnityEngine.Object.FindObjectsOfType<UI.MsgPopup>(), p => p._messageText.text.text == Contexts.Meta.TextService.GetText("PopUp_Age_Text_07"));
            Assert.Empty(Sent(server, "account/sendGdprAuthEmail"));
            // the player closes each message by its OK, back to the e-mail check it covers
            void Ok(string textID) => TestRun.Touch(UnityEngine.Object.FindObjectsOfType<UI.MsgPopup>().Single(p => p._messageText.text.text == Contexts.Meta.TextService.GetText(textID)), "_okButtonPanel/Button");
            Ok("PopUp_Age_Text_07");

            mail.ifEmail.text = "me@example.com";
            TestRun.Touch(mail, "SendMailButton");
            Until(() => !mail.loading.activeSelf, "account/sendGdprAuthEmail was not answered");
            Assert.Equal("{\"email\":\"me@example.com\",\"countryCode\":\"JP\"}", Sent(server, "account/sendGdprAuthEmail").Single());
            HostLoop.RunFrames(10); // a game button takes no touch for a while after one
            Ok("Send_Email_Success");
            TestRun.Touch(mail, "CertificateSuccessButton");
            Until(() => Sent(server, "account/create").Any(), "account/create was not sent");
            Assert.Equal("{\"authKey\":\"mailkey-1\"}", Sent(server, "account/checkGdprAuthEmail").Single());
            var created = System.Text.Json.Nodes.JsonNode.Parse(Sent(server, "account/create").Single());
            Assert.Equal(("JP", "mailkey-1", true, true), ((string)created["countryCode"], (string)created["gdprAuthKey"], (bool)created["agrees"]["service"], (bool)created["agrees"]["push"]));
            Assert.Empty(TestRun.Errors());
        }
        finally { SceneManager.sceneLoaded -= loaded; }
        TestRun.Lobby(Jp);
    }

    // A player in Japan of 16 (the age the guardian's check stops at), chosen by the + button, goes from the age
    // check to the service agreement: the account is created with no e-mail key, and no mail is sent.
    [Fact]
    public void ANewPlayerInJapanOfSixteenHasNoGuardiansCheck()
    {
        var server = TestRun.Start(Jp);
        Until(() => Find<UI.Popup.AccGDPRAgePopup>() != null, "the age popup did not open");
        var age = Find<UI.Popup.AccGDPRAgePopup>();
        for (int i = 0; i < 16; i++) TestRun.Touch(age, "AddAgeButton");
        Assert.Equal("16", age.textAge.text);
        TestRun.Touch(age, "ConfirmButton");
        HostLoop.RunFrame();
        Assert.Null(Find<UI.Popup.AccGDPRAgeCertificatePopup>());
        Until(() => Sent(server, "account/create").Any(), "account/create was not sent");
        Assert.Equal("", (string)System.Text.Json.Nodes.JsonNode.Parse(Sent(server, "account/create").Single())["gdprAuthKey"]);
        Assert.Empty(Sent(server, "account/sendGdprAuthEmail"));
        Assert.Empty(TestRun.Errors());
        TestRun.Lobby(Jp);
    }

    // The server choice at the title: the switch lists the login server's servers; one not working only shows its toast; picking
    // another makes it the account's server, whose player is created, and the touch logs in there.
    [Fact]
    public void TheTitlesServerSwitchPicksTheServerTheTouchLogsInTo()
    {
        var server = TestRun.Start(HostRun.StartData);
        Until(() => State == LaunchState.StartingWaiting, "the title was not reached");
        TestRun.Errors();
        TestRun.Touch(Find<LoadingSceneUI>(), "ServerGroup/ServerSwitchButton");
        HostLoop.RunFrames(2);
        TestRun.Touch(UnityEngine.Object.FindObjectsOfType<ServerListCell>().Single(c => c.textRow.text == "1 ~ 10"));
        HostLoop.RunFrame();
        ServerInfoCell Cell(string name) => UnityEngine.Object.FindObjectsOfType<ServerInfoCell>().Single(c => c.textServer.text == name);

        TestRun.Touch(Cell("S3"), "touchPanel");
        Assert.True(Toasted("SYSTEM_MAINTENANCE_SERVER"));
        Assert.NotNull(Find<UI.LoginServerSwitch>());
        TestRun.Touch(Cell("S2"), "touchPanel");
        HostLoop.RunFrame();
        Assert.Null(Find<UI.LoginServerSwitch>());
        Until(() => State == LaunchState.StartingWaiting && Sent(server, "player/create").Length == 2, "the join did not run again");
        Assert.Contains("\"serverID\":\"2\"", Sent(server, "player/create").Last());
        Assert.Equal(2, Start.startLoginServerInfo.loginServerInfo.curServerId);
        Assert.Empty(TestRun.Errors());

        TestRun.Lobby();
        Assert.Equal("2", LoggedInServer);
    }

    // The server choice in the lobby: once the inventory's item icons were shown, a server row of the option menu's server change logs
    // out (nothing of the pooled icons destroyed outside its pool); the title's join creates the account's player on that
    // server and the title starts on it; there the title's switch lists the servers (the title's own pool hands out its
    // rows) and picks the first server back, and the touch logs in there.
    [Fact]
    public void ASwitchInTheLobbyAndThenAtTheTitleLogsInOnTheServerPicked()
    {
        var server = TestRun.Lobby();
        var back = LoggedInServer;
        var target = back == "2" ? "1" : "2";
        var had = Start.startAccountPlayers.AccountPlayers.Any(p => p.serverID == target);
        TestRun.Touch(Find<UI.MainBattle.UIBattleScreenSideMenu>(), "Inventory");
        HostRun.RunFrames(2);
        TestRun.Touch(Find<UI.Inventory.UIInventroy>(), "BackButton");
        TestRun.Touch(OpenOptionMenu(), "ChangeServerButton");
        HostRun.RunFrames(3);
        TestRun.Touch(UnityEngine.Object.FindObjectsOfType<ServerRow>().Single(r => r.textServer.text == target));
        Until(() => State == LaunchState.StartingWaiting, "the title was not reached");
        Assert.Equal(int.Parse(target), Start.startLoginServerInfo.loginServerInfo.curServerId);
        Assert.Contains(Start.startAccountPlayers.AccountPlayers, p => p.serverID == target && p.guid == Start.startPlayerInst.guid);
        if (!had) Assert.Contains("\"serverID\":\"" + target + "\"", Sent(server, "player/create").Last());
        Until(() => Find<LoadingSceneUI>().ServerGroup.activeInHierarchy, "the title's server switch did not show once its animation played");

        Assert.Empty(TestRun.Errors());
        TestRun.Touch(Find<LoadingSceneUI>(), "ServerGroup/ServerSwitchButton");
        HostLoop.RunFrames(2);
        TestRun.Touch(UnityEngine.Object.FindObjectsOfType<ServerListCell>().Single(c => c.textRow.text == "1 ~ 10"));
        HostLoop.RunFrame();
        TestRun.Touch(UnityEngine.Object.FindObjectsOfType<ServerInfoCell>().Single(c => c.textServer.text == "S" + back), "touchPanel");
        HostLoop.RunFrame();
        Assert.Null(Find<UI.LoginServerSwitch>());
        Until(() => State == LaunchState.StartingWaiting && Start.startLoginServerInfo.loginServerInfo.curServerId == int.Parse(back), "the title's switch did not join again");
        Assert.Empty(TestRun.Errors());
        TestRun.Lobby();
        Assert.Equal(back, LoggedInServer);
    }

    // The start fetches the bundles of this build's platform that the game data's AssetBundleHash rows name
    // (not the other platform's), keeps them with their hash, and the gauge reaches 100 %.
    [Fact]
    public void TheStartDownloadsThisPlatformsBundles()
    {
        var server = TestRun.Lobby();
        var fetched = server.Requests.Where(r => r.StartsWith("GET ab/")).Select(r => r.Substring(7)).Distinct().OrderBy(n => n);
        var rows = Contexts.GameData.GetList<GameData.JsonObject.AssetBundleHash>();
        Assert.Contains(rows, r => r.platform == "ios");
        Assert.Equal(rows.Where(r => r.platform == "android").Select(r => r.name).OrderBy(n => n), fetched);
        Assert.Equal(global::Start.ABDownloadState.ABSuccess, Start.startABDownloadState.Value);
        Assert.Equal(1f, Start.startABDownloadInfo.progress);
        Assert.Equal("units", File.ReadAllText(Path.Combine(Application.persistentDataPath, "ab", "units")));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ab", "units.hash")));
    }

    // The option menu's logout (the publisher's SDK answers that the player signed out) clears the battles and
    // reboots into Launch1Scene; the launch runs again, skips the bundles it has, and the touch logs in to the lobby.
    [Fact]
    public void LogoutRebootsToTheTitleAndTheTouchLogsInAgain()
    {
        var server = TestRun.Lobby();
        var logins = Sent(server, "player/login").Length;
        var bundles = server.Requests.Count(r => r.StartsWith("GET ab/"));
        TestRun.Errors();
        TestRun.Touch(OpenOptionMenu(), "LogoutButton");
        Until(() => State < LaunchState.PrepareWorld, "the logout did not leave the lobby");
        Assert.True(UIBattle.Instance == null);
        Until(() => State == LaunchState.StartingWaiting, "the title was not reached");
        Assert.Equal(global::Start.LoginState.INIT, Start.startLoginState.Value);
        TestRun.Lobby();
        Assert.Equal(logins + 1, Sent(server, "player/login").Length);
        Assert.Equal(bundles, server.Requests.Count(r => r.StartsWith("GET ab/")));
        // the bootstrap objects kept across loads are not made again by the second Launch1Scene
        Assert.Empty(TestRun.Errors());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<EntitasSystem>());
    }

    // The option menu opens from the account board; its nickname page's submit button lights for a new name typed
    // (a character other than a letter or digit is not taken) and darkens for the name it had (its touch sends nothing);
    // lit, it sends the name (player/setNickname), the account board's new nickname, and the page closes; the greeting
    // popup's change button sends the typed greeting (player/setGreeting), which the menu then shows; the volume sliders
    // dragged (kept), the push agreement (the server's answer is kept), the account manage pages, the community link, the
    // same-language refusal (the page ticks the language in use), and a language change (kept, the game reboots and logs
    // in with it), then back to the language it had.
    [Fact]
    public void TheOptionMenuSetsVolumePushAndLanguage()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        var menu = OpenOptionMenu();
        TestRun.Touch(menu, "NicknamePanel"); // its price board
        HostRun.RunFrames(2);
        var nickname = Find<UI.OptionChangeNickname>();
        var field = nickname.NicknameInputField;
        Assert.Equal(ButtonState.Dark, nickname.SubmitButton.State);
        TestRun.Touch(nickname, "NicknameInputField");
        field.AppendText("2!");
        Assert.Equal("Me2", field.text);
        Assert.Equal(ButtonState.Normal, nickname.SubmitButton.State);
        field.text = "Me"; // the typed character deleted
        Assert.Equal(ButtonState.Dark, nickname.SubmitButton.State);
        HostRun.RunFrames(10); // a game button takes no touch for a while after one (the account board's)
        TestRun.Touch(nickname, "SubmitButton");
        HostRun.RunFrames(10);
        field.AppendText("2");
        TestRun.Touch(nickname, "SubmitButton");
        var board = Find<UI.BoardAccountInfo>().transform.Find("NickNameText").GetComponent<UnityEngine.UI.Text>();
        Assert.True(TestRun.FramesUntil(() => board.text == "Me2", TimeSpan.FromSeconds(30)), "player/setNickname was not answered");
        Assert.Null(Find<UI.OptionChangeNickname>()); // closed on its answer: no second touch sends the name again
        Assert.Equal("{\"nickname\":\"Me2\"}", Assert.Single(Sent(server, "player/setNickname")));
        TestRun.Touch(menu, "GreetingPanel");
        HostRun.RunFrames(2);
        var greeting = Find<UI.ChangeGreetingPopup>();
        TestRun.Touch(greeting, "GreetingInputField");
        greeting.GreetingInputField.AppendText("Hi all");
        HostRun.RunFrames(10);
        TestRun.Touch(greeting, "ChangeBtn");
        Assert.True(TestRun.FramesUntil(() => Find<UI.ChangeGreetingPopup>() == null, TimeSpan.FromSeconds(30)), "player/setGreeting was not answered");
        Assert.Equal("{\"greeting\":\"Hi all\"}", Assert.Single(Sent(server, "player/setGreeting")));
        Assert.Equal("Hi all", menu.GreetingText.text);
        Assert.Empty(TestRun.Errors());

        // the volume sliders dragged to a quarter (the left edge is 0, the right edge 1) and three quarters
        TestRun.Swipe(menu, "BGMVolumeSlider", new Vector2(-25, 0));
        Assert.Equal((0.25f, 0.25f), (Sound.BGMPlayer.Instance.GetVolume(), PlayerPrefs.GetFloat("ff.bgm.volume")));
        TestRun.Swipe(menu, "SFXVolumeSlider", new Vector2(25, 0));
        Assert.Equal((0.75f, 0.75f), (Controllers.AudioController.GetSFXVolume(), PlayerPrefs.GetFloat("ff.sfx.volume")));

        var push = Start.startAccountAgrees.Agrees.push;
        TestRun.Touch(menu, "pushToggleAnim");
        TestRun.FramesUntil(() => Start.startAccountAgrees.Agrees.push != push, TimeSpan.FromSeconds(30));
        Assert.Equal("{\"name\":\"push\",\"value\":" + (!push).ToString().ToLower() + "}", Sent(server, "account/setAgree").Last());
        TestRun.Touch(menu, "pushToggleAnim");
        TestRun.FramesUntil(() => Start.startAccountAgrees.Agrees.push == push, TimeSpan.FromSeconds(30));
        Assert.Equal(push, Start.startAccountAgrees.Agrees.push);

        // the account manage page and its connect page (the platform logins shown, Apple's not on Android; no account
        // connected: no logout), each left by its close button; the community page's link opens its address
        TestRun.Touch(menu, "AccountButtonPanel/AccountManageButton");
        HostRun.RunFrames(2);
        var manage = Find<UI.OptionAccountManage>();
        TestRun.Touch(manage, "ConnectButton");
        HostRun.RunFrames(2);
        var connect = Find<UI.OptionAMConnect>();
        Assert.Equal(new[] { "buttonGoogle", "buttonFacebook" }, connect.GetComponentsInChildren<UnityEngine.UI.Button>().Select(b => b.name).Where(n => n != "CloseButton"));
        TestRun.Leave(connect, () => TestRun.Touch(connect, "CloseButton"), manage);
        TestRun.Leave(manage, () => TestRun.Touch(manage, "CloseButton"), menu);
        TestRun.Touch(menu, "CommunityButtonPanel/CommunityButton");
        HostRun.RunFrames(2);
        var logged = new List<string>();
        Application.LogCallback log = (text, stack, type) => logged.Add(text);
        Application.logMessageReceived += log;
        TestRun.Touch(Find<UI.OptionCommunity>(), "FacebookButton");
        Application.logMessageReceived -= log;
        Assert.Contains("Application.OpenURL: https://example.com/community", logged);
        Back<UI.OptionCommunity>();
        Assert.Empty(TestRun.Errors());

        var language = Contexts.Meta.LocalConfigService.GetLanguage();
        SetLanguage(menu, language);
        Assert.True(Toasted("OPTION_SYSTEM_01"));
        Assert.NotNull(UIBattle.Instance);
        SetLanguage(menu, SystemLanguage.English);
        Until(() => State < LaunchState.PrepareWorld, "the language change did not reboot");
        TestRun.Lobby();
        Assert.Equal(SystemLanguage.English, Contexts.Meta.LocalConfigService.GetLanguage());
        Assert.Contains("\"langCode\":\"en\"", Sent(server, "player/login").Last());
        Assert.Contains("GET gd/txt/gd1_en.json", server.Requests);

        SetLanguage(OpenOptionMenu(), language);
        Until(() => State < LaunchState.PrepareWorld, "the language change did not reboot");
        TestRun.Lobby();
        Assert.Null(Find<UI.OptionMenu>()); // it went with the reboot
    }

    // The account stop: a phrase other than the one shown opens no last check; the last check's stop sends
    // account/stopAccount, and the OK of its answer's message reboots the game; the touch logs in again.
    [Fact]
    public void TheAccountStopIsSentAndItsOKReboots()
    {
        var server = TestRun.Lobby();
        TestRun.Errors();
        TestRun.Touch(OpenOptionMenu(), "StopAccountButton");
        HostRun.RunFrames(2);
        var stop = Find<UI.AccountStopPopup>();
        stop.ifStopStr.text = "stop";
        TestRun.Touch(stop, "btnStop");
        Assert.Null(Find<UI.AccountStopCheckPopup>());
        HostRun.RunFrames(10); // a game button takes no touch for a while after one
        stop.ifStopStr.text = Contexts.Meta.TextService.Get("PopUp_Secession_Text_06");
        TestRun.Touch(stop, "btnStop");
        HostRun.RunFrames(2);
        TestRun.Touch(Find<UI.AccountStopCheckPopup>(), "StopButton");
        Assert.True(TestRun.FramesUntil(() => UI.SystemPopup.Instance.IsPopupOn, TimeSpan.FromSeconds(30)), "account/stopAccount was not answered");
        Assert.Single(Sent(server, "account/stopAccount"));
        HostRun.RunFrames(10);
        TestRun.Touch(UI.SystemPopup.Instance.PopupBase.GetChild(0), "_okButtonPanel/Button");
        Until(() => State < LaunchState.PrepareWorld, "the OK did not reboot");
        Assert.Empty(TestRun.Errors());
        TestRun.Lobby();
    }

    /// <summary>The phone's back key, handed on as AndroidBackbuttonPressedEventHandler does to the menu stack's top
    /// window (a <typeparamref name="T"/>): it goes (TestRun.Leave) and the window under it is on top again.</summary>
    internal static void Back<T>() where T : UI.MenuUI
    {
        var stack = UIBattle.Instance.GetMenuUIStack();
        var top = Assert.IsType<T>(stack.LastOrDefault()?.GetComponent<UI.MenuUI>());
        TestRun.Leave(top, null, stack.Reverse().Skip(1).FirstOrDefault()?.GetComponent<UI.MenuUI>());
        Assert.Null(Find<T>());
    }

    /// <summary>The option menu's language page: the language's toggle, then the change button.</summary>
    static void SetLanguage(UI.OptionMenu menu, SystemLanguage language)
    {
        var same = Contexts.Meta.LocalConfigService.GetLanguage() == language;
        TestRun.Touch(menu, "LanguageButtonPanel/LanguageButton");
        HostRun.RunFrames(3);
        var page = Find<UI.OptionLanguage>();
        Assert.True(page.LanguageToggles.Single(t => t.Toggle.isOn).Language == Contexts.Meta.LocalConfigService.GetLanguage(), "the language in use is not ticked");
        TestRun.Touch(page, "Languages/" + language);
        HostRun.RunFrames(10); // a game button takes no touch for a while after one
        TestRun.Touch(page, "ChangeButton");
        HostRun.RunFrames(2);
        if (same) Back<UI.OptionLanguage>(); // the page stays (another language reboots the game): the player goes back
    }
}
