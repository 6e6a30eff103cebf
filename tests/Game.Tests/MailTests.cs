using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entitas;
using FF;
using UI;
using UI.Mailbox;
using UnityEngine;
using World.Message;
using Xunit;

// J33 mailbox: test mails arrive in a server answer (the account cheat "send a test mail to myself"), notices in the
// plan's opera; the mailbox (005_UI UI.Mailbox, opened with UIOpener as the menus open it) reads one, receives one,
// receives all and deletes the finished ones, through its rows, the mail's detail popup, the input systems and the
// game's server component against the server stand-in (data/mail); the world's message and message-state entities
// and the inventory keep the result.
public abstract class MailFixture : IDisposable
{
    /// <summary>Runs the systems as EntitasSystem.Update does, once a frame.</summary>
    public class Frames : MonoBehaviour
    {
        public Systems Systems;
        void Update() { Systems.Execute(); Systems.Cleanup(); }
    }

    protected readonly TestSession S;
    protected readonly ToastMessage Toast;
    protected readonly M1LoadingUIPanel Loading;
    readonly GameObject _host = new GameObject("EntitasSystem");
    readonly List<GameObject> _made = new List<GameObject>();
    readonly Frames _frames;
    readonly Func<string, Type, UnityEngine.Object> _loader;
    protected static WorldContext World => Contexts.sharedInstance.world;

    static MailFixture() => Contexts.sharedInstance.SubscribeId(); // once, as EntitasSystem.Awake does

    protected MailFixture(string dataName)
    {
        S = new TestSession(dataName);
        var contexts = Contexts.sharedInstance;

        // meta services as MetaSystems registers them: config, text, the game data of the run, asset bundles
        var config = new Meta.LocalConfigService();
        config.Load();
        new Meta.RegisterLocalConfigServiceSystem(contexts, config).Initialize();
        new Meta.RegisterTextServiceSystem(contexts, new Meta.TextService()).Initialize();
        var assets = _host.AddComponent<Meta.UnityAssetBundleService>();
        new Meta.RegisterAssetServiceSystem(contexts, assets).Initialize();
        _frames = _host.AddComponent<Frames>();
        var gameData = new Meta.UnityGameDataService(true, _frames);
        new Meta.RegisterGameDataServiceSystem(contexts, gameData).Initialize();
        contexts.start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
        gameData.SetupGameData(File.ReadAllText(Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "mail", "gd", "cli.json")), "{\"fileObjs\":[]}",
            JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "mail-" + Guid.NewGuid(), "en", (i, n) => { });

        // world services as World.ServiceRegistrationSystem registers them; UI listeners on, as after the login
        new World.ServiceRegistrationSystem(contexts, new World.Services(new World.WorldInstService(contexts), new World.UnitHelperService(contexts), new World.RelicHelperService())).Initialize();
        World.isWorldListenerUI = true;
        contexts.start.ReplaceStartServerState(global::Start.ServerState.READY);

        // the frame's systems in EntitasSystem's order: input, the game clock, world events, world cleanup
        _frames.Systems = new Feature("Mail")
            .Add(new FFInput.InputSystems(contexts))
            .Add(new global::Start.GameTimeSystem(contexts))
            .Add(new WorldEventSystems(World))
            .Add(new WorldCleanupSystems(contexts));
        Assert.True(TestSession.Frames(() => contexts.start.startGDDownloadState.Value == global::Start.GDDownloadState.Succeed && contexts.start.hasStartGameTime), "game data or game time not ready");

        // prefabs as the bundles hold them: a mail icon has the Animator the row plays "read"/"unread" on, the popups
        // their classes under other names (the message box with its buttons), a row is a UI object
        _loader = AssetFactory.CustomLoader;
        AssetFactory.CustomLoader = (path, type) =>
        {
            if (type == typeof(GameObject) && path.Contains("MailIcons/")) return AssetFactory.MakePrefab("MailIcon", typeof(Animator));
            if (type == typeof(GameObject) && path.Contains("Common/CommonScrollPopup")) return AssetFactory.MakePrefab("CommonScrollPopup", typeof(CommonValuPopup));
            if (type == typeof(GameObject) && path.Contains("MailboxAllDeleteAlertPopup")) return AssetFactory.MakePrefab("MailboxAllDeleteAlertPopup", typeof(MailboxDeleteMessageAlertPopup));
            if (type == typeof(GameObject) && path.Contains("Common/Popup"))
            {
                var popup = AssetFactory.MakePrefab("Popup", typeof(MsgPopup)).GetComponent<MsgPopup>();
                foreach (var panel in new[] { popup._okButtonPanel, popup._cancelButtonPanel, popup._yesButtonPanel, popup._noButtonPanel, popup._purchaseButtonPanel })
                    new GameObject("Button", panel == popup._purchaseButtonPanel ? typeof(AnimationButton) : typeof(UI.ButtonComponents.BaseButton)).transform.SetParent(panel.transform, false);
                return popup.gameObject;
            }
            if (type != typeof(GameObject) || !path.Contains("MailboxRow")) return _loader?.Invoke(path, type);
            var row = AssetFactory.MakePrefab("MailboxRow", typeof(MailboxRow));
            row.AddComponent<RectTransform>();
            return row;
        };

        // the scene's singletons and the UI service UIBattle sets up: menu stack, toast, tooltip and loading panel
        if (GameInst.EventManager == null) Make<EventManager>();
        if (Controllers.AudioController.instance == null) Make<Controllers.AudioController>();
        if (PopupGiftEvent.Instance == null) Make<PopupGiftEvent>();
        if (GameInst.GameObjectCacheBase == null) new GameObject("GameObjectCacheLoader").AddComponent<Utilities.GameObjectCacheLoader>();
        Toast = Make<ToastMessage>();
        Loading = Make<M1LoadingUIPanel>();
        var canvas = new GameObject("MainBase").AddComponent<Canvas>();
        canvas.gameObject.AddComponent<CanvasGroup>();
        _made.Add(canvas.gameObject);
        var tabs = Make<ui.MainTabToggleBar>();
        tabs.gameObject.SetActive(false); // the stack asks it which tab is on; it does not start (no BGM player here)
        var stack = new M2MenuUIStack(new List<MenuUI>(), canvas, canvas.transform, Make<UIBackground>(), tabs);
        var tooltip = Make<UI.Tooltip.TooltipManager>();
        tooltip.Initialize();
        UIOpener.SetOpenUIService(new M1OpenUIService(assets, stack, Toast, tooltip, Loading));
        if (!UI.Icons.IconPool.IsAlive) UnityEngine.Object.Instantiate(AssetFactory.Load("IconPool", typeof(GameObject)));
        if (!UI.Asset.StatelessPrefabAssetPool.IsAlive) UnityEngine.Object.Instantiate(AssetFactory.Load("StatelessPrefabAssetPool", typeof(GameObject)));
        HostLoop.RunFrame(); // their Start
    }

    T Make<T>() where T : Component
    {
        var go = (GameObject)UnityEngine.Object.Instantiate(AssetFactory.Load(typeof(T).Name, typeof(GameObject)));
        _made.Add(go);
        return go.GetComponent<T>();
    }

    public void Dispose()
    {
        _frames.Systems.DeactivateReactiveSystems();
        AssetFactory.CustomLoader = _loader;
        foreach (var mailbox in UnityEngine.Object.FindObjectsOfType<Mailbox>()) mailbox.CloseButton.OnClick.Invoke(); // rows give their icons back
        foreach (var go in _made.Concat(UnityEngine.Object.FindObjectsOfType<MenuUI>().Select(m => m.gameObject)))
            UnityEngine.Object.Destroy(go);
        UnityEngine.Object.Destroy(_host);
        foreach (var e in World.GetGroup(WorldMatcher.WorldMessageGUID).GetEntities()) e.Destroy();
        foreach (var e in World.GetGroup(WorldMatcher.WorldMsgMgrMsgID).GetEntities()) e.Destroy();
        foreach (var e in World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities()) e.Destroy();
        HostLoop.RunFrame();
        var meta = Contexts.sharedInstance.meta;
        meta.RemoveMetaGameDataService();
        meta.RemoveMetaTextService();
        meta.RemoveMetaAssetService();
        meta.RemoveMetaLocalConfigService();
        World.RemoveWorldWorldInstService();
        World.RemoveWorldUnitHelperService();
        World.RemoveWorldRelicHelperService();
        S.Dispose();
    }

    /// <summary>The account cheat "send a test mail to myself" (message/cheat_sendTestMsg): its answer brings the mails.</summary>
    protected void SendTestMails()
    {
        FF.Res.FuncResWithAddValuRes got = null;
        UI.ContTest.ContTestRequest.Send("message/cheat_sendTestMsg", new FENVOLIA.Backend.FuncParam(), res => got = res);
        Assert.True(TestSession.Frames(() => got != null), "message/cheat_sendTestMsg was not answered");
    }

    protected Mailbox OpenMailbox()
    {
        UIOpener.OpenMenuUI("ui_mailbox", "Mailbox");
        HostLoop.RunFrame();
        return UnityEngine.Object.FindObjectOfType<Mailbox>();
    }

    protected static WorldEntity State(string guid) => World.GetMsgStateEntity(guid);

    /// <summary>Taps the mailbox's row titled title: the mail's detail popup opens (and reads the mail).</summary>
    protected static MailDetailInfo Open(Mailbox mailbox, string title)
    {
        mailbox.mailScrollView.GetRows().Concat(mailbox.noticeScrollView.GetRows()).Single(r => r.GetComponentsInChildren<LocalizedText>().Any(t => t.text.text.EndsWith(" " + title))).OnClickMail();
        return UnityEngine.Object.FindObjectOfType<MailDetailInfo>();
    }

    /// <summary>The detail popup's "get" button; true when the popup closed.</summary>
    protected static bool GetReward(Mailbox mailbox, string title)
    {
        Open(mailbox, title).OnGetRewardButtonClicked();
        return UnityEngine.Object.FindObjectOfType<MailDetailInfo>() == null;
    }

    /// <summary>The msgGUIDs of a call, in order of name (the mailbox walks the world's messages in no fixed order).</summary>
    protected static string[] Guids(string prmFunc) =>
        System.Text.Json.JsonDocument.Parse(prmFunc).RootElement.GetProperty("msgGUIDs").EnumerateArray().Select(g => g.GetString()).OrderBy(g => g).ToArray();

    protected string[] Calls(string cmd) => S.Server.Calls.Where(c => c.Cmd == cmd).Select(c => c.PrmFunc).ToArray();

    /// <summary>Frames until the server has taken the nth call of cmd and the client has had a frame for the answer.</summary>
    protected string Answered(string cmd, int n = 1)
    {
        Assert.True(TestSession.Frames(() => Calls(cmd).Length >= n && !Loading.IsOpenedLoadingUIExists()), cmd + " was not answered");
        HostLoop.RunFrame();
        return Calls(cmd)[n - 1];
    }
}

[Collection("Engine")]
public class MailTests : MailFixture
{
    public MailTests() : base("mail") { }

    [Fact]
    public void ReadReceiveOneReceiveAllAndDeleteKeepTheMessageStates()
    {
        SendTestMails();
        var read = World.GetEntityWithWorldMessageGUID("read").worldMessageValue;
        Assert.Equal(MsgType.mailto1, read.Type);
        Assert.Equal("Hello you", read.ContBody);
        var mailbox = OpenMailbox();

        // read: tapping the row opens the mail, which is read; a mail without rewards is then done
        Open(mailbox, "Welcome").OnCloseButtonClicked();
        Assert.Equal("{\"msgType\":\"mailto1\",\"msgGUID\":\"read\",\"goHashMTA\":\"go1\"}", Answered("message/readMsg"));
        Assert.True(State("read").IsMsgStateRead());

        // receive one: the detail popup's button puts the input, MailboxGetMailRewardSystem calls message/rcvMsg, the
        // answer's changes fill the inventory and the mailbox takes the answer
        Assert.True(GetReward(mailbox, "One"));
        Assert.Contains("\"msgGUID\":\"one\"", Answered("message/rcvMsg"));
        Assert.Equal(5, World.GetInvenItemCount("it1"));
        Assert.True(State("one").IsMsgStateReceived());
        UnityEngine.Object.FindObjectOfType<CommonValuPopup>().Touched(); // the rewards shown, touched away
        HostLoop.RunFrame();
        Assert.Null(UnityEngine.Object.FindObjectOfType<CommonValuPopup>());

        // receive all: only the mails whose rewards fit and are still to receive go; the one over the limit stays
        mailbox.ReceiveAllMailto1Button.onClick.Invoke();
        Assert.Equal("{\"msgGUIDs\":[\"all\"]}", Answered("message/rcvAllMailTo1"));
        Assert.True(State("all").IsMsgStateReceived());
        Assert.Equal(1, World.GetInvenItemCount("it2"));
        Assert.Equal("RECEIVE_MAIL_ALL_HAS_OVER_LIMIT", Toast.Text.text.text);
        Assert.Equal(2, World.GetMailValuToRcvCount());

        // delete all: the finished mails go, the ones still to receive stay
        mailbox.OnClickAllDeleteMail1Button();
        UnityEngine.Object.FindObjectOfType<MailboxDeleteMessageAlertPopup>().OnClickConfirmButton();
        Assert.Equal(new[] { "all", "one", "read" }, Guids(Answered("message/delMsgs")));
        Assert.True(State("read").IsMsgStateDeleted());
        Assert.Null(World.GetEntityWithWorldMessageGUID("all"));
        Assert.NotNull(World.GetEntityWithWorldMessageGUID("big"));
    }
}

[Collection("Engine")]
public class MailRuleTests : MailFixture
{
    public MailRuleTests() : base("mail") { }

    [Fact]
    public void ReceiveAllStampsOnlyTheMailsTheServerReportsAndTheOthersStayToReceive()
    {
        SendTestMails();
        var mailbox = OpenMailbox();

        // the answer reports "all" received, not "one": "one" is not stamped and goes again with the next press
        mailbox.ReceiveAllMailto1Button.onClick.Invoke();
        Assert.Equal(new[] { "all", "one" }, Guids(Answered("message/rcvAllMailTo1")));
        Assert.True(State("all").IsMsgStateReceived());
        Assert.False(State("one").IsMsgStateReceived());
        mailbox.ReceiveAllMailto1Button.onClick.Invoke();
        Assert.Equal("{\"msgGUIDs\":[\"one\"]}", Answered("message/rcvAllMailTo1", 2));
    }

    [Fact]
    public void WhatCannotBeTakenOrDeletedGivesAToastAndNoRequest()
    {
        SendTestMails();
        var mailbox = OpenMailbox();

        // nothing read or received yet: delete all has nothing to delete
        mailbox.OnClickAllDeleteMail1Button();
        Assert.Equal("TOASTMSG_MAILBOX_NO_DELETE_ALL", Toast.Text.text.text);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MailboxDeleteMessageAlertPopup>());

        // a reward over the item's limit (20 of at most 10) is refused on the client and the popup stays open
        Assert.False(GetReward(mailbox, "Big"));
        Assert.Equal("TOASTMSG_MAILITEM_CAN_NOT_TAKE", Toast.Text.text.text);
        Assert.False(State("big").IsMsgStateReceived());
        UnityEngine.Object.FindObjectOfType<MailDetailInfo>().OnCloseButtonClicked();

        // a mail without rewards is only read: its "get" button just closes
        Assert.True(GetReward(mailbox, "Welcome"));

        HostLoop.RunFrames(3);
        Assert.Empty(Calls("message/rcvMsg"));
        Assert.Empty(Calls("message/delMsgs"));
    }
}

[Collection("Engine")]
public class MailNoticeTests : MailFixture
{
    public MailNoticeTests() : base("mail") { }

    [Fact]
    public void ANoticeOfTheOperaIsReadReceivedAndDeletedUnderItsOpenID()
    {
        var mailbox = OpenMailbox();
        mailbox.OnNoticeTab();

        // the notice tab lists the opera's MailToAll opening; its mail is read and received under the opening's ID,
        // with the opera's hash
        var notice = Open(mailbox, "Notice");
        Assert.Equal("{\"msgType\":\"mailnoti\",\"msgGUID\":\"MailToAll@notice1\",\"goHashMTA\":\"go1\"}", Answered("message/readMsg"));
        notice.OnGetRewardButtonClicked();
        Assert.Equal("{\"msgType\":\"mailnoti\",\"msgGUID\":\"MailToAll@notice1\",\"goHashMTA\":\"go1\"}", Answered("message/rcvMsg"));
        Assert.True(State("MailToAll@notice1").IsMsgStateReceived());
        Assert.Equal(5, World.GetInvenItemCount("it1"));

        // the notices' delete all marks the received notice deleted (notices have no message entity to remove)
        mailbox.OnClickAllDeleteMailNotiButton();
        UnityEngine.Object.FindObjectOfType<MailboxDeleteMessageAlertPopup>().OnClickConfirmButton();
        Assert.Equal("{\"msgGUIDs\":[\"MailToAll@notice1\"]}", Answered("message/delMsgs"));
        Assert.True(State("MailToAll@notice1").IsMsgStateDeleted());
        Assert.Empty(mailbox.noticeScrollView.GetRows());
    }
}

[Collection("Engine")]
public class MailFailTests : MailFixture
{
    public MailFailTests() : base("mail/fail") { }

    [Fact]
    public void ARefusedReceiveShowsTheErrorBoxAndKeepsTheLocalStamp()
    {
        SendTestMails();
        var mailbox = OpenMailbox();

        Assert.True(GetReward(mailbox, "One"));
        Answered("message/rcvMsg");
        Assert.Equal("CLIERR_POPUP_MSG_FATAL", UnityEngine.Object.FindObjectOfType<MsgPopup>()._messageText.text.text);
        Assert.Equal(0, World.GetInvenItemCount("it1"));

        // the receive time was stamped before the request and is not rolled back: the mail counts as received, and
        // pressing again closes without a request
        Assert.True(State("one").IsMsgStateReceived());
        Assert.Equal(0, World.GetMailValuToRcvCount());
        Assert.True(GetReward(mailbox, "One"));
        HostLoop.RunFrames(3);
        Assert.Single(Calls("message/rcvMsg"));
    }
}
