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

// J33 mailbox: test mails arrive in a server answer (the account cheat "send a test mail to myself"), the mailbox
// (005_UI UI.Mailbox) reads one, receives one, receives all and deletes the finished ones, through the game's server
// component against the server stand-in (data/mail); the world's message and message-state entities keep the result.
[Collection("Engine")]
public class MailTests : IDisposable
{
    /// <summary>Runs the systems as EntitasSystem.Update does, once a frame.</summary>
    public class Frames : MonoBehaviour
    {
        public Systems Systems;
        void Update() { Systems.Execute(); Systems.Cleanup(); }
    }

    readonly TestSession S = new TestSession("mail");
    readonly GameObject _host = new GameObject("EntitasSystem");
    readonly List<GameObject> _made = new List<GameObject>();
    readonly Frames _frames;
    readonly ToastMessage _toast;
    readonly M1LoadingUIPanel _loading;
    readonly Func<string, Type, UnityEngine.Object> _loader;
    static WorldContext World => Contexts.sharedInstance.world;
    static readonly bool Ids = Subscribe();
    static bool Subscribe() { Contexts.sharedInstance.SubscribeId(); return true; } // once, as EntitasSystem.Awake does

    public MailTests()
    {
        var contexts = Contexts.sharedInstance;
        Assert.True(Ids);
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "mail");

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
        gameData.SetupGameData(File.ReadAllText(Path.Combine(data, "gd", "cli.json")), "{\"fileObjs\":[]}",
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

        // prefabs as the bundle holds them: a mail icon has the Animator the row plays "read"/"unread" on, the delete-all
        // popup its class under another name, a row is a UI object
        _loader = AssetFactory.CustomLoader;
        AssetFactory.CustomLoader = (path, type) =>
        {
            if (type == typeof(GameObject) && path.Contains("MailIcons/")) return AssetFactory.MakePrefab("MailIcon", typeof(Animator));
            if (type == typeof(GameObject) && path.Contains("MailboxAllDeleteAlertPopup")) return AssetFactory.MakePrefab("MailboxAllDeleteAlertPopup", typeof(MailboxDeleteMessageAlertPopup));
            if (type != typeof(GameObject) || !path.Contains("MailboxRow")) return _loader?.Invoke(path, type);
            var row = AssetFactory.MakePrefab("MailboxRow", typeof(MailboxRow));
            row.AddComponent<RectTransform>();
            return row;
        };

        // the UI service UIBattle sets up: menu stack, toast, tooltip and loading panel
        if (GameInst.EventManager == null) Make<EventManager>();
        if (Controllers.AudioController.instance == null) Make<Controllers.AudioController>();
        if (GameInst.GameObjectCacheBase == null) new GameObject("GameObjectCacheLoader").AddComponent<Utilities.GameObjectCacheLoader>();
        _toast = Make<ToastMessage>();
        _loading = Make<M1LoadingUIPanel>();
        var canvas = new GameObject("MainBase").AddComponent<Canvas>();
        canvas.gameObject.AddComponent<CanvasGroup>();
        _made.Add(canvas.gameObject);
        var stack = new M2MenuUIStack(new List<MenuUI>(), canvas, canvas.transform, Make<UIBackground>(), Make<ui.MainTabToggleBar>());
        var tooltip = Make<UI.Tooltip.TooltipManager>();
        tooltip.Initialize();
        UIOpener.SetOpenUIService(new M1OpenUIService(assets, stack, _toast, tooltip, _loading));
        Make<UI.Icons.IconPool>();
        Make<UI.Asset.StatelessPrefabAssetPool>();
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
        foreach (var go in _made.Concat(UnityEngine.Object.FindObjectsOfType<MenuUI>().Select(m => m.gameObject)))
            UnityEngine.Object.Destroy(go);
        UnityEngine.Object.Destroy(_host);
        foreach (var e in World.GetGroup(WorldMatcher.WorldMessageGUID).GetEntities()) e.Destroy();
        foreach (var e in World.GetGroup(WorldMatcher.WorldMsgMgrMsgID).GetEntities()) e.Destroy();
        HostLoop.RunFrame();
        S.Dispose();
    }

    /// <summary>The account cheat "send a test mail to myself" (message/cheat_sendTestMsg): its answer brings the mails.</summary>
    void SendTestMails()
    {
        FF.Res.FuncResWithAddValuRes got = null;
        UI.ContTest.ContTestRequest.Send("message/cheat_sendTestMsg", new FENVOLIA.Backend.FuncParam(), res => got = res);
        Assert.True(TestSession.Frames(() => got != null), "message/cheat_sendTestMsg was not answered");
    }

    static WorldEntity State(string guid) => World.GetMsgStateEntity(guid);

    Mailbox OpenMailbox()
    {
        UIOpener.OpenMenuUI("ui_mailbox", "Mailbox");
        HostLoop.RunFrame();
        return UnityEngine.Object.FindObjectOfType<Mailbox>();
    }

    [Fact]
    public void ReadReceiveOneReceiveAllAndDeleteKeepTheMessageStates()
    {
        SendTestMails();
        Assert.Equal("Welcome", World.GetEntityWithWorldMessageGUID("read").worldMessageValue.ContTitle);
        var mailbox = OpenMailbox();
        Assert.NotNull(mailbox);

        // read: a mail without rewards is done once read
        var helper = new MailInfoCreateHelper();
        helper.Initialize();
        helper.MessageHelper.RequestReadMail("read", MsgType.mailto1);
        Assert.True(TestSession.Frames(() => S.Sent("message/readMsg").Length == 1));
        Assert.True(State("read").IsMsgStateRead());

        // receive one: the detail popup's button puts the input, the input system calls message/rcvMsg
        bool closed = false;
        helper.DetailInfoPopupHelper.OnClickGetRewardButton("one", null, MsgType.mailto1, World.GetEntityWithWorldMessageGUID("one").worldMessageValue.ExpireT, () => closed = true);
        Assert.True(closed);
        Assert.True(TestSession.Frames(() => World.GetInvenItemCount("it1") == 5), "message/rcvMsg was not applied");
        Assert.True(State("one").IsMsgStateReceived());

        // receive all: only the mail still to receive goes
        mailbox.ReceiveAllMailto1Button.onClick.Invoke();
        Assert.True(TestSession.Frames(() => State("all").IsMsgStateReceived()), "message/rcvAllMailTo1 was not applied");

        // delete: the finished mails go
        mailbox.OnClickAllDeleteMail1Button();
        HostLoop.RunFrame();
        UnityEngine.Object.FindObjectOfType<MailboxDeleteMessageAlertPopup>().OnClickConfirmButton();
        Assert.True(TestSession.Frames(() => S.Sent("message/delMsgs").Length == 1));
        Assert.True(State("read").IsMsgStateDeleted());
    }
}
