/*
 * Builds and wires the lobby UI at Start. It loads the BattleSceneUI prefab under itself, connects
 * the bottom toggle bar to the tab panel, creates the menu UI stack, registers the stack event
 * handlers and installs the service that FF.UIOpener uses. It also listens for loading-window
 * events and, through one manager entity per battle name, for battle defeats. Other code reaches
 * it through the static Instance to ask whether menus, loading windows, stories or battle entry
 * block the screen. Logout and reboot clear every battle context before stopping the backends and
 * changing scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using UI;
using UI.EffectLayer;
using UI.Guide;
using UI.GlobalTouch;
using UI.MainLobby;
using UI.Tooltip;
using UnityEngine;
using UnityEngine.Events;
using UI.UnitCard;
using UnityEngine.EventSystems;

public class UIBattle : MonoBehaviour, IBtlMgrProxyAnyBattleDefeatedListener, IWorldEventAnyOpenLoadingWindowListener, IWorldEventAnyCloseLoadingWindowListener, IAccountLevelUpCheckable          //UIRoot 대신 UIBattle를 쓰자
    , UI.TutorialSupport.IBattleUI
{
    /// <summary>
    /// Assigned at the start of Start, so it is null before then; the most recent UIBattle to start
    /// replaces it.
    /// </summary>
    public static UIBattle Instance;

    private GameObject _bottomMenu;
    private ui.MainTabToggleBar _mainTabToggleBar;
	private ValuBoardManager _valuBoardManager;
    private Canvas _sideMenuCanvas;
    private UIStack _menuUIStack;
    public LoadingUIPanel _loadingUIPanel;
    private ProgressMapManager _progressMapManager;
    private StoryPlayer _storyPlayer;

    public GlobalTouch GlobalTouch { get { return _globalTouch; } }


    private GlobalTouch _globalTouch;

    private bool _testBattleStatBtnOn = false;

    public UIScreenSpace ScreenSpace; //모든 UI
    public UIScreenSpace IdleBattleScreenSpace; //모든 UI

    public UnityEvent MainBaseCanvasEnabledEvent;

    private Dictionary<string, BattleManagerEntity> _defeatTypeListenerEs;

    /// <summary>
    /// The setter logs every change. Start resets the backing field directly, so that reset is not
    /// logged.
    /// </summary>
    public static bool IsIgnoreTutorial
    {
        get
        {
            return _isIgnoreTutorial;
        }
        set
        {
            var trigger = value ? "SET" : "UNSET";
            UnityEngine.Debug.Log(">> " + trigger + " IGNORE TUTORIAL FLAG ");
            _isIgnoreTutorial = value;
        }
    }

    private static bool _isIgnoreTutorial = false;

    public GameObject CloseTopMenuUIEventHandler;
    public GameObject ClearMenuUIStackEventHandler;
    public GameObject AndroidBackButtonPressedEventHandler;
    public GameObject DungeonFinishedEventHandler;
    
    public UI.MainLobby.ProgressMapManager GetProgressMapManager { get { return _progressMapManager; } }
    private void Start()
    {
        // Set before any loading, so code reached during the rest of Start already sees this
        // instance.
        Instance = this;

        UnityEngine.Debug.Log($"TIMECHECK: <UIBattle Awake() BeforeLoading BattleSceneUI> {Time.realtimeSinceStartup}s");

        // The prefab becomes a child of this object, so the FindDeepChild searches below also
        // cover its contents.
        GameObject battleSceneUIObj = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainScreen/BattleSceneUI").CreateInst(transform, false);
        UnityEngine.Debug.Log($"TIMECHECK: <UIBattle Awake() AfterLoading BattleSceneUI> {Time.realtimeSinceStartup}s");
        Transform mainBase = transform.gameObject.FindDeepChild("MainBase").transform;
        Transform menuWinBase = transform.gameObject.FindDeepChild("MenuWinBase").transform;

        _globalTouch = gameObject.GetComponentInChildren<GlobalTouch>();

        Transform tabRoot = battleSceneUIObj.FindDeepChild("Tabs").transform;
        // MainTab is cast directly to MainLobby twice below, which throws if the tab is any other
        // type.
        MainTabPanel mainTabPanel = battleSceneUIObj.FindDeepChild("Tabs").GetComponent<MainTabPanel>();
        mainTabPanel.Init();
        GameObject sideMenu = tabRoot.gameObject.FindDeepChild("SideMenu");

        TakeIdleRewardCtrl takeIdleRewardCtrl = battleSceneUIObj.GetComponentInChildren<TakeIdleRewardCtrl>();

        ValuBoardManager valuBoardManager = battleSceneUIObj.GetComponentInChildren<ValuBoardManager>();
        GameObject accountIconSlot = valuBoardManager.AccountIconSlot;

        GameObject goldIconSlot= valuBoardManager.GoldIconSlot;
        GameObject diamondIconSlot= valuBoardManager.DiamondIconSlot;

        GameObject inventoryIconSlot = sideMenu.FindDeepChild("Inventory");
        GameObject goodsIconSlot = ((UI.MainLobby.MainLobby)mainTabPanel.MainTab).GetChestBox;

        // Hands the idle reward controller the account, gold and diamond slots from the value
        // board, the side menu's Inventory object and the main lobby chest box.
        takeIdleRewardCtrl.SetLocationObjs(accountIconSlot, goldIconSlot, diamondIconSlot, inventoryIconSlot, goodsIconSlot);

        _progressMapManager = ((UI.MainLobby.MainLobby)mainTabPanel.MainTab).GetProgressMapManager;

        Transform modeTransformParent = transform.gameObject.FindDeepChild("SafeAreaPanel2").transform;

        var bottomMenuPrefab = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/BottomMenu_02");
        // The bottom menu is placed under SafeAreaPanel2.
        _bottomMenu = bottomMenuPrefab.CreateInst(modeTransformParent, false);

        var mainTabToggleBar = _bottomMenu.GetComponent<ui.MainTabToggleBar>();
        _mainTabToggleBar = mainTabToggleBar;
        // Each toggle of the bottom bar is forwarded to the matching MainTabPanel handler, so
        // selecting a toggle switches the tab.
        mainTabToggleBar.VillageToggleSelectedEvent += mainTabPanel.OnVillageToggleSelectedEvent;
        mainTabToggleBar.ManageToggleSelectedEvent += mainTabPanel.OnManageToggleSelectedEvent;
        mainTabToggleBar.MainToggleSelectedEvent += mainTabPanel.OnMainToggleSelectedEvent;
        mainTabToggleBar.WorldToggleSelectedEvent += mainTabPanel.OnWorldToggleSelectedEvent;
        mainTabToggleBar.LeagueToggleSelectedEvent += mainTabPanel.OnLeagueToggleSelectedEvent;

        // This field is found by the object name ValuBoard, not by the component search used for
        // the slot objects above.
        _valuBoardManager = transform.gameObject.FindDeepChild("ValuBoard").GetComponent<UI.ValuBoardManager>();
        _loadingUIPanel = transform.gameObject.FindDeepChild("LoadingUIPanel").GetComponent<UI.LoadingUIPanel>();

        var toastMessage = transform.gameObject.FindDeepChild("ToastMessage").GetComponent<UI.ToastMessage>();
        var tooltipManager = transform.gameObject.FindDeepChild("TooltipPanel").GetComponent<TooltipManager>();
        tooltipManager.Initialize();

        ScreenSpace = transform.gameObject.FindDeepChild("ScreenSpace").GetComponent<UIScreenSpace>();
        IdleBattleScreenSpace = transform.gameObject.FindDeepChild("IdleBattleScreenSpace").GetComponent<UIScreenSpace>();

        // Cached for NotInterruptedByUI, which asks whether a story is playing.
        _storyPlayer = GameInst.StoryPlayer;

        if (Contexts.Meta.LocalConfigService.IsTestModeOn("skillTester"))
        {
            mainBase.Find("SkillTester").gameObject.SetActive(true);
        }

        Contexts.World.worldListenerUIEntity.AddWorldEventAnyOpenLoadingWindowListener(this);
        Contexts.World.worldListenerUIEntity.AddWorldEventAnyCloseLoadingWindowListener(this);

        // Creates one manager entity per battle name, marked isDontDestroyOnReset, that carries
        // this object as its defeat listener. The assert expects the new entity not to have the
        // flag yet.
        foreach (var battleName in GameConsts.BattleNameConst.BattleNames)
        {
            BattleManagerEntity btlMgrEntity = Contexts.BattleManager(battleName).CreateEntity();
            System.Diagnostics.Debug.Assert(btlMgrEntity.isDontDestroyOnReset == false);
            btlMgrEntity.isDontDestroyOnReset = true;
            btlMgrEntity.AddBtlMgrProxyAnyBattleDefeatedListener(this);
        }
        
        _isIgnoreTutorial = false;

        // Records the VIP level at lobby start in AlreadyVIPLevel.
        Contexts.World.AlreadyVIPLevel = Contexts.World.GetShopVipLevel();
        
        var menuUIBackground = gameObject.FindDeepChild("MenuWinBG").GetComponent<UIBackground>();
        // The menu background starts hidden; the menu stack receives it below.
        menuUIBackground.gameObject.SetActive(false);

        var mainBaseCanvas = mainBase.GetComponent<Canvas>();
        // The stack starts empty and is given the main base canvas, the window parent MenuWinBase,
        // the background and the toggle bar.
        var menuUIStack = new M2MenuUIStack(new List<MenuUI>(), mainBaseCanvas, menuWinBase, menuUIBackground, _mainTabToggleBar);
        _menuUIStack = menuUIStack;

        menuUIStack.MainBaseCanvasEnabledEvent += (object sender, System.EventArgs args) =>
        {
            MainBaseCanvasEnabledEvent.Invoke();
        };

        // Whenever the stack becomes empty, every value board handler gets EnableTouch.
        menuUIStack.StackChangedEvent += (object sender, System.EventArgs args) =>
        {
            if (menuUIStack.Count() == 0)
            {
                GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) =>
                {
                    handler.EnableTouch();
                });
            }
        };

        {
            // The same loaded UI object carries all four handler components, so all four fields
            // point at it and OnDestroy unregisters each one.
            CloseTopMenuUIEventHandler = ClearMenuUIStackEventHandler = AndroidBackButtonPressedEventHandler = DungeonFinishedEventHandler = battleSceneUIObj;
            
            // The back-button handler gets the stack, the tooltip manager and the toggle bar
            // before it starts listening.
            var androidBackButtonPressedEventHandler = AndroidBackButtonPressedEventHandler.GetComponent<UI.AndroidBackbuttonPressedEventHandler>();
            androidBackButtonPressedEventHandler.SetMenuUIStack(menuUIStack);
            androidBackButtonPressedEventHandler.SetTooltipManager(tooltipManager);
            androidBackButtonPressedEventHandler.SetMainTabToggleBar(_mainTabToggleBar);
            GameInst.EventManager.StartListening<IAddBackButtonBlockableObjectEventHandler>(AndroidBackButtonPressedEventHandler);

            CloseTopMenuUIEventHandler.GetComponent<CloseTopMenuUIEventHandler>().SetModalUIStack(menuUIStack);
            GameInst.EventManager.StartListening<ICloseTopMenuUIEventHandler>(CloseTopMenuUIEventHandler);

            ClearMenuUIStackEventHandler.GetComponent<ClearMenuUIStackEventHandler>().SetUIStack(menuUIStack);
            GameInst.EventManager.StartListening<IClearMenuUIStackEventHandler>(ClearMenuUIStackEventHandler);

            GameInst.EventManager.StartListening<IDungeonFinishedEventHandler>(DungeonFinishedEventHandler);
        }

        // From here on, windows opened through FF.UIOpener go through this service, built on the
        // menu stack, toast, tooltip manager and loading panel.
        FF.UIOpener.SetOpenUIService(new M1OpenUIService(Contexts.Meta.AssetService, menuUIStack, toastMessage, tooltipManager, _loadingUIPanel));
    }

    private void OnDestroy()
    {
        // Each StopListening matches a StartListening in Start, with the same interface and
        // object.
        GameInst.EventManager.StopListening<IAddBackButtonBlockableObjectEventHandler>(AndroidBackButtonPressedEventHandler);
        GameInst.EventManager.StopListening<ICloseTopMenuUIEventHandler>(CloseTopMenuUIEventHandler);
        GameInst.EventManager.StopListening<IClearMenuUIStackEventHandler>(ClearMenuUIStackEventHandler);
        GameInst.EventManager.StopListening<IDungeonFinishedEventHandler>(DungeonFinishedEventHandler);
    }


    public List<GameEnums.EValuBoardCurrencyType> GetShowingValuTypes()
    {
        return _valuBoardManager.GetShowingValuTypes();
    }

    private int _testUpdateCount = 0;
    private void Update()
    {
        // Counts frames so the time-slip toast below shows once, on the 30th Update, and only in
        // test builds.
        _testUpdateCount++;

        if (Build.IsTestBuild && _testUpdateCount == 30)
        {
            var slip = Contexts.Start.startUserTimeSlip.Value;
            if (slip != 0)
            {
                // The slip is in seconds; for example 90061 shows "1 Day 01:01:01".
                var span = System.TimeSpan.FromSeconds(slip);
                string timeString = $"{span.Days} Day {span.Hours:D2}:{span.Minutes:D2}:{span.Seconds:D2}";
                FF.UIOpener.OpenToastMessage("TimeSlipped: " + timeString);
            }
        }
    }

    public bool NotPendingNetwork() => !Contexts.Start.Server.IsPendingSeqNoResp();

    /// <summary>
    /// Account level-up is allowed only when no UI is interrupting.
    /// </summary>
    public bool IsPossibleAccountLevelUp()
    {
        return NotInterruptedByUI();
    }

    public bool NotInterruptedByUI()
    {
        // True only when no menu window is stacked, no loading UI is open, no story is playing and
        // World has no battle entry status.
        return (_menuUIStack.Count() == 0
            && !_loadingUIPanel.IsOpenedLoadingUIExists()
            && !_storyPlayer.IsPlayingStory()
            && !Contexts.World.hasWorldEntryBattleStatus
            );
    }

    public ui.MainTabToggleBar GetMainTabToggleBar()
    {
        return _mainTabToggleBar;
    }

    public bool IsAnyLoadingWindowOpened()
    {
        return _loadingUIPanel.IsOpenedLoadingUIExists();
    }

    public bool IsLoadingWindowOpened(string requestID)
    {
        return _loadingUIPanel.IsOpenedLoadingUIExists(requestID);
    }

    public bool IsAnyMenuModalWindowOpened()
    {
        // The null-conditional makes the comparison false, not a throw, when the stack has not
        // been created yet.
        return _menuUIStack?.Count() > 0;
    }

    public UIStack GetMenuUIStack()
    {
        return _menuUIStack;
    }

    /// <summary>
    /// Resets the time rate to 1 and shows a loading UI before the coroutine starts clearing
    /// contexts.
    /// </summary>
    public void LogoutGame()
    {
        Contexts.Meta.TimeService.SetTimeRate(1);
        FF.UIOpener.OpenLoadingUI("SystemLogout");
        StartCoroutine(LogoutGameAsync());
    }

    public void RebootGame()
    {
        Contexts.Meta.TimeService.SetTimeRate(1);
        FF.UIOpener.OpenLoadingUI("SystemReboot");
        StartCoroutine(RebootGameAsync());
    }

    private IEnumerator LogoutGameAsync()
    {
        // Contexts are cleared first, then the backends are stopped, and the scene changes only
        // after the server stops sending requests.
        yield return ClearBattleContexts();

        Contexts.Start.StopBackends();
        while (Contexts.Start.Server.IsSendingRequest)
            yield return null;
        FFScene.SceneHelper.Instance.StartSceneChange(gameObject.scene, "LoadingScene");
    }

    private IEnumerator RebootGameAsync()
    {
        yield return ClearBattleContexts();

        Contexts.Start.StopBackends();
        while (Contexts.Start.Server.IsSendingRequest)
            yield return null;
        // Same as logout, but the target scene is Launch1Scene.
        FFScene.SceneHelper.Instance.StartSceneChange(gameObject.scene, "Launch1Scene");
    }

    /// <summary>
    /// First posts a battle-status-changed false event for each battle name, yielding one frame
    /// after each. Then it strips handlers from, resets and resubscribes both the manager and the
    /// battle context of each name. With three battle names this takes three frames plus a final
    /// one.
    /// </summary>
    public static IEnumerator ClearBattleContexts()
    {
        foreach (var battleName in GameConsts.BattleNameConst.BattleNames)
        {
            Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent(battleName, false);
            yield return null;
        }

        foreach (var battleName in GameConsts.BattleNameConst.BattleNames)
        {
            BattleManagerContext battleManager = Contexts.BattleManager(battleName);
            battleManager.RemoveAllEventHandlers();
            battleManager.Reset();
            battleManager.SubscribeId();

            BattleContext battleContext = Contexts.Battle(battleName);
            battleContext.RemoveAllEventHandlers();
            battleContext.Reset();
            battleContext.SubscribeId();
         }
        yield return null;
    }

    /// <summary>
    /// UNT results with an added unit guid get a full UnitCard bound to that owned unit and its
    /// Default stat entity. From gacha, its new mark follows firstGot. Other unit results get a
    /// generic card marked new when the unit's get count is 0. RLC results with a relic guid get a
    /// RelicCard bound to the relic entity; every other result gets a generic valu card.
    /// </summary>
    private void AddAddValuResultToTransform(Transform contentTransform, FF.Res.AddValuBase addValuResult, bool fromGacha = false)
    {
        var valu = addValuResult.valuObj;
        if (valu.category == "UNT")
        {
            if (addValuResult.addedRes != null && !string.IsNullOrEmpty(addValuResult.addedRes.unitGuid))
            {
                var card = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard").CreateInst(contentTransform, false);
                WorldEntity unitEntity = Contexts.World.GetEntityWithWorldUnitGuid(addValuResult.addedRes.unitGuid);
                UnitCard unitCard = card.GetComponent<UnitCard>();
                unitCard.SetUnitEntity(unitEntity);
                unitCard.SetUIStatEntity(Contexts.WorldUnitHelperService.GetUnitStatEntity(unitEntity.id.Value, "Default"));

                if (fromGacha)
                {
                    WorldEntity unitStatsEntity = Contexts.World.GetHeroStatsUnitEntity(unitEntity.worldGDUnit.GDUnit.id_s);
                    unitCard.SetNewMark(unitStatsEntity.worldHeroStatsUnitValues.Value.firstGot);
                }
            }
            else
            {
                var card = UI.ValuCardGrid.CreateValuCard(valu, contentTransform).GetComponent<UnitCard>();
                WorldEntity unitStatsEntity = Contexts.World.GetHeroStatsUnitEntity(valu.UNT.unitID);

                card.SetNewMark(unitStatsEntity.worldHeroStatsUnitValues.Value.get == 0);
            }
        }
        else if (valu.category == "RLC")
        {
            if (addValuResult.addedRes != null && !string.IsNullOrEmpty(addValuResult.addedRes.relicGuid))
            {
                var card = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/RelicCard").CreateInst(contentTransform, false).GetComponent<RelicCard>();
                WorldEntity entity = Contexts.World.GetEntityWithWorldRelicGuid(addValuResult.addedRes.relicGuid);
                card.Init(entity.id.Value);
            }
            else
                UI.ValuCardGrid.CreateValuCard(valu, contentTransform);
        }
        else
        {
            UI.ValuCardGrid.CreateValuCard(valu, contentTransform);
        }
    }

    /// <summary>
    /// Both overloads clear the content's children first and always pass fromGacha as true.
    /// </summary>
    public void AddValuCardToTransformFromGacha(Transform contentTransform, List<FF.Res.AddValuResult> addValuResults)
    {
        contentTransform.gameObject.DestroyAllChildren();
        foreach (var addValuResult in addValuResults)
        {
            AddAddValuResultToTransform(contentTransform, addValuResult, true);
        }
    }

    public void AddValuCardToTransformFromGacha(Transform contentTransform, List<FF.Res.AddValuResultByGacha> addValuResults)
    {
        contentTransform.gameObject.DestroyAllChildren();
        foreach (var addValuResult in addValuResults)
        {
            AddAddValuResultToTransform(contentTransform, addValuResult, true);
        }
    }

    public void OpenGachaOpenUI(List<FF.Res.AddValuResultByGacha>[] addValusByGachaArray)
    {
    }

    public void ShowIdleBattleUI()
    {
        // Unity's bool test treats an unassigned or destroyed canvas as false, so the call then
        // does nothing.
        if (_sideMenuCanvas)
        {
            _sideMenuCanvas.enabled = true;
        }
    }

    public void HideIdleBattleUI()
    {
        if (_sideMenuCanvas)
        {
            _sideMenuCanvas.enabled = false;
        }
    }

    public bool TestBattleStatBtnOn
    {
        get
        {
            return _testBattleStatBtnOn;
        }
        // Every assignment broadcasts the value to ITestBattleUIEventHandler handlers, even when
        // it is unchanged.
        set
        {
            _testBattleStatBtnOn = value;
            FF.GameInst.EventManager.TriggerEvent<FF.Events.ITestBattleUIEventHandler>((handler, data) =>
            {
                handler.OnToggleTestBattleButton(_testBattleStatBtnOn);
            });
        }
    }

    public void OnBtlMgrProxyAnyBattleDefeated(BattleManagerEntity entity, string battleName, GameEnums.BattleDefeatType defeatType)
    {
        // Only time-over defeats toast, and only while the main toggle is selected and nothing
        // interrupts the screen.
        if (defeatType == GameEnums.BattleDefeatType.TIME_OVER
            && _mainTabToggleBar.IsMainToggleSelected() && NotInterruptedByUI())
        {
            FF.UIOpener.OpenToastMessage("BTL_TIME_OVER_MSG");
        }
    }

    public void OnWorldEventAnyOpenLoadingWindow(WorldEntity entity, string openerID, bool fullCover)
    {
        // Skips opening when a loading UI for the same opener ID is already open; closing is done
        // without such a check.
        if (!IsLoadingWindowOpened(openerID))
        {
            FF.UIOpener.OpenLoadingUI(openerID, fullCover);
        }
    }

    public void OnWorldEventAnyCloseLoadingWindow(WorldEntity entity, string openerID)
    {
        FF.UIOpener.CloseLoadingUI(openerID);
    }

    public bool IsAnyBaseCoveringUIOpen()
    {
        // Unlike NotInterruptedByUI, this ignores stories and battle entry status.
        return (_menuUIStack.Count() > 0 || _loadingUIPanel.IsOpenedLoadingUIExists());
    }

    public bool IsWindowOfTypeVisible<T>() where T : MonoBehaviour
    {
        // Only windows active in the hierarchy count, and the first match in the stack's
        // enumeration order is used.
        foreach (GameObject go in _menuUIStack)
        {
            if (go.activeInHierarchy && go.GetComponent<T>())
            {
                return true;
            }
        }
        return false;
    }

    public T IsWindowOfTypeObject<T>() where T : MonoBehaviour
    {
        foreach (GameObject go in _menuUIStack)
        {
            if (go.activeInHierarchy && go.GetComponent<T>())
            {
                return go.GetComponent<T>();
            }
        }
        // Returns null when no active window has the component.
        return default(T);
    }

    public ui.MainTabIndex GetMainTabIndexSeleced()
    {
        return _mainTabToggleBar.SelectedToggleIndex;
    }
}
