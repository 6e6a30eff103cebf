/*
 * A single Unity component that persists across scene loads builds the game's services and runs
 * the Entitas system groups. Awake creates the services, routes logging and hooks scene events,
 * and Start builds the meta, start and input groups and registers for launch-state changes. Each
 * launch-state change is compared with the previous one: rising past PrepareWorld creates the
 * world systems, past PlayGame flags the battle managers, and past PlayCastle builds per-battle
 * systems and a battle-status listener, while falling back below those states undoes them. Update
 * runs the shared groups each frame, FixedUpdate runs only active battles, and battle-status
 * events switch a battle on or off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using Start;
using World;
using Log = Utilities.Log;
using ABDownloadState = Start.ABDownloadState;

using Meta;
using FENVOLIA.Backend;

using FF;

using Entitas;
using FFInput;

using GameData.JsonObject;
public class EntitasSystem : MonoBehaviour, IStartAnyLaunchStateListener, IWorldAnyBattleStatusChangedEventListener
{
    /// <summary>
    /// Static, so it is shared by every instance; the first Awake sets it and no shown code clears
    /// it.
    /// </summary>
    static bool _created = false;
    World.Services _worldServices;
    Meta.Services _metaServices;

    /// <summary>
    /// Previous launch state, compared with each new state to find which thresholds were crossed;
    /// it starts at the enum's default value.
    /// </summary>
    Start.LaunchState _lastLaunchState;

    Meta.LocalConfigService _internalLocalConfigService;

    Systems _metaSystems;
    Systems _inputSystems;
    Systems _worldSystems;
    Systems _startSystems;

    /// <summary>
    /// Per battle name, its BattleManagerSystems followed by its BattleSystems; filled by
    /// SetupBattleSystems and emptied by TearDownBattleSystems.
    /// </summary>
    Dictionary<string, List<Feature>> _battlePlaySystems = new Dictionary<string, List<Feature>>();
    /// <summary>
    /// Whether FixedUpdate runs that battle's groups; a name with no entry counts as inactive.
    /// </summary>
    Dictionary<string, bool> _battlePlaySystemActivated = new Dictionary<string, bool>();
    bool _battleSystemsReady = false;
    /// <summary>
    /// Entity that holds this component as a battle-status listener; null while no listener is set
    /// up.
    /// </summary>
    WorldEntity _battleStatusCmdListenerE = null;
    void Awake()
    {
        // A second instance created when the bootstrap scene is loaded again is destroyed here
        // and keeps no services, so only the first instance drives the game.
        if (_created)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }
        _created = true;

        DontDestroyOnLoad(gameObject);

        var contexts = Contexts.sharedInstance;
        contexts.SubscribeId();

        // The seed is the millisecond part of the current UTC time, so it is one of only 1000
        // values (0 to 999); both Unity's random state and the RandomService are seeded from draws
        // of this generator.
        var random = new System.Random(DateTime.UtcNow.Millisecond);
        UnityEngine.Random.InitState(random.Next());
        _worldServices = new World.Services(new WorldInstService(contexts), new UnitHelperService(contexts), new RelicHelperService());


        _internalLocalConfigService = new LocalConfigService();
        _internalLocalConfigService.Load();
        var useAssetBundle = _internalLocalConfigService.LocalConfig.systemSettings.useAssetBundle;

        var useGameDataFromServer = _internalLocalConfigService.LocalConfig.systemSettings.useGameDataFromServer;
        // Outside the editor, both local settings are overridden to true.
        if (!Application.isEditor)
        {
            useAssetBundle = true;
            useGameDataFromServer = true;
        }
        IUnityAssetService unityAssetsService;

        // The chosen asset service is shared by the view service, the font service and the
        // services bundle.
        if (useAssetBundle)
        {
            unityAssetsService = this.gameObject.AddComponent<UnityAssetBundleService>();
        }
        else
        {
            unityAssetsService = this.gameObject.AddComponent<UnityResourcesService>();
        }
        _metaServices = new Meta.Services(new UnityViewService(contexts, unityAssetsService),
                                          new BattleEntityService(),
                                          new UnityTimeService(),
                                          _internalLocalConfigService,
                                          new UnityGameDataService(useGameDataFromServer, this),
                                          new TextService(),
                                          new FontService(unityAssetsService),
                                          new RandomService("IdleBattle", random.Next()),
                                          unityAssetsService,
                                          GetComponent<UnityViewConstantService>());

        Log.DebugHandler = (msg) => { Debug.Log(msg); };
        Log.WarnHandler = (msg) => { Debug.LogWarning(msg); };
        Log.ErrorHandler = (msg) => { Debug.LogError(msg); };

        // All three scene events are hooked, but only the unloaded handler changes any state.
        SceneManager.activeSceneChanged += OnSceneChanged;
        SceneManager.sceneLoaded += OnSceneLoaded;
        SceneManager.sceneUnloaded += OnSceneUnloaded;
    }

    void Start()
    {
        var contexts = Contexts.sharedInstance;

        _metaSystems = new Meta.MetaSystems(contexts, _metaServices);
        _metaSystems.Initialize();

        contexts.start.SetStartAccInfoService(new AccInfoLoadService());

        var ffServer = this.gameObject.AddComponent<FF.Backend.FFGameServer>();
        ffServer.worldCtx = contexts.world;

        var gameLogServer = this.gameObject.AddComponent<FF.GameLog.Server.LogServer>();

        var chatMgr = this.gameObject.AddComponent<FENVOLIA.Backend.Chat.ChatManager>();

        contexts.start.SetStartBackendService(ffServer, gameLogServer, chatMgr);

        FF.GameInst.Downloader = this.gameObject.AddComponent<FENVOLIA.Backend.Downloader>();

        contexts.start.SetStartUnitViewWorld(null, 1.0f, false, false);

        _startSystems = new Start.StartSystems(contexts);
        _startSystems.Initialize();

        // From here on, launch-state changes reach OnStartAnyLaunchState, which creates and
        // removes the world and battle systems.
        contexts.start.startLaunchStateEntity.AddStartAnyLaunchStateListener(this);

        _inputSystems = new InputSystems(contexts);
        _inputSystems.Initialize();

        // 因为 test 的 main scene 在 debug build 的时候会在本 scene 之后生成，但是 debug console 会先隐藏 test 的内容,外部对 world ctx 的设置会设置到一个后生成的内容
        if (Build.IsTestBuild)
        {
            FF.Debug.DebugConsole c = FindObjectOfType(typeof(FF.Debug.DebugConsole)) as FF.Debug.DebugConsole;
            if (c != null)
            {
                c._contexts = contexts;
            }
        }
    }


    void Update()
    {
        // Global switch that skips every group for this frame.
        if (!GameConsts.OptimizationValue.otherSystemOn)
            return;

        _metaSystems.Execute();
        _inputSystems.Execute();
        _startSystems.Execute();

        // _worldSystems stays null until the launch state reaches PrepareWorld, so this guard
        // keeps Update from using it before it exists; all groups execute before any of them
        // cleans up.
        if (_lastLaunchState >= LaunchState.PrepareWorld)
            _worldSystems.Execute();

        _metaSystems.Cleanup();
        _inputSystems.Cleanup();
        _startSystems.Cleanup();

        if (_lastLaunchState >= LaunchState.PrepareWorld)
            _worldSystems.Cleanup();
    }

    void FixedUpdate()
    {
        if (!GameConsts.OptimizationValue.battleSystemOn)
            return;

        // The battle dictionaries are only filled once the state reaches PlayCastle.
        if (_lastLaunchState < LaunchState.PlayCastle)
            return;

        // Battles run in BattleNames order; each battle's manager group executes and cleans up
        // before its battle group does.
        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            if (_battlePlaySystemActivated.ContainsKey(name) == false || _battlePlaySystemActivated[name] == false)
                continue;

            foreach (var system in _battlePlaySystems[name])
            {
                var systems = system as Systems;
                systems.Execute();
                systems.Cleanup();
            }
        }
    }

    void OnDestroy()
    {
        // The null-conditional calls cover groups that were never created, such as the world
        // systems before PrepareWorld.
        _metaSystems?.TearDown();
        _inputSystems?.TearDown();
        _startSystems?.TearDown();
        _worldSystems?.TearDown();

        TearDownBattleSystems();
        TearDownBattleStatusListener();
        Contexts.Start.startLaunchStateEntity.RemoveStartAnyLaunchStateListener(this);
    }

    void OnSceneLoaded(Scene newScene, LoadSceneMode mode)
    {
        Debug.Log("SceneChange: EntitasSystem - Scene Loaded " + newScene.name + " / mode=" + mode);
    }
    void OnSceneUnloaded(Scene oldScene)
    {
        Debug.Log("SceneChange: EntitasSystem - Scene Unloaded " + oldScene.name);
        // The unloaded event only gives the old scene, so the new scene name is taken from
        // SceneHelper's last loaded scene.
        ProcSceneChange(oldScene.name, FFScene.SceneHelper.Instance.LastLoadedSceneName);
    }
    void OnSceneChanged(Scene oldScene, Scene newScene)
    {
    }

    void ProcSceneChange(string oldSceneName, string newSceneName)
    {
        Debug.Log("SceneChange: EntitasSystem - Scene Changed " + oldSceneName + " -> " + newSceneName + ".");

        // Only the old/new scene pairs listed here change state; any other pair only logs.
        if (oldSceneName == "BattleScene")
        {
            if (newSceneName == "TestMainScene")
            {
                // for battle test scene only, directly return to battle
                Contexts.Start.ReplaceStartLaunchState(LaunchState.PrepareWorld);
            }
            else if (newSceneName == "LoadingScene")
            {
                Contexts.Start.ResumeServer();
                Contexts.Start.BackToTitle();
            }
            else if (newSceneName == "Launch1Scene")
            {
                ResetStartLaunchState();
            }
        }
        else if (oldSceneName == "LoadingScene")
        {
            if (newSceneName == "Launch1Scene")
            {
                ResetStartLaunchState();
            }
        }
        else if (oldSceneName == "TestMainScene")
        {
            if (newSceneName == "LoadingScene")
            {
                Contexts.Start.BackToTitle();
            }
        }
    }

    void ResetStartLaunchState()
    {
        Contexts.Start.ResumeServer();
        // the player, the login and the join go back as on the way back to the title: the launch logs in anew
        Contexts.Start.BackToTitle();

        // Launch goes back to LoadConfig; when the listener sees this drop, it tears down the
        // battle systems and resets the world context as it passes below those thresholds.
        Contexts.Start.ReplaceStartLaunchState(LaunchState.LoadConfig);
        Contexts.Start.ReplaceStartServerState(ServerState.NotConnect);
        Contexts.Start.ReplaceStartQueryStatusState(QueryStatusState.Prepare);
        Contexts.Start.ReplaceStartQueryAccountStatusState(QueryAccountStatusState.Prepare);
        Contexts.Start.ReplaceStartGDDownloadState(GDDownloadState.SameVersion);
        Contexts.Start.ReplaceStartABDownloadState(ABDownloadState.Prepare);
        Contexts.Start.ReplaceStartNetworkStatus(false, false);
        Contexts.Start.ReplaceStartUserTimeSlip(0);
        Contexts.Start.ReplaceStartAccPolicyState(AccPolicyState.Prepare);
        Contexts.Start.ReplaceStartLaunch3SceneState(Launch3SceneState.Prepare);
        Contexts.Start.ReplaceStartTitleAnimState(TitleAnimState.Prepare);
    }

    /// <summary>
    /// Entries are added with Add, so this needs empty dictionaries; a second call without a
    /// teardown in between throws on the duplicate key.
    /// </summary>
    void SetupBattleSystems()
    {
        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            var battleManagerSystems = new BattleManagerSystems(name);
            var battleSystems = new Battle.BattleSystems(name);

            _battlePlaySystems.Add(name, new List<Feature>());
            _battlePlaySystems[name].Add(battleManagerSystems);
            _battlePlaySystems[name].Add(battleSystems);

            // Each battle starts inactive: the flag is set, then DeactivateBattlePlaySystem stops
            // its reactive systems and sets it to false.
            _battlePlaySystemActivated.Add(name, true);
            DeactivateBattlePlaySystem(name);
        }
    }

    /// <summary>
    /// Tears down every group, then clears both dictionaries so that a later SetupBattleSystems can
    /// add the names again.
    /// </summary>
    void TearDownBattleSystems()
    {
        foreach (var systems in _battlePlaySystems)
        {
            foreach (var system in systems.Value)
            {
                (system as Systems).TearDown();
            }
        }
        _battlePlaySystems.Clear();
        _battlePlaySystemActivated.Clear();
    }

    void SetupBattleStatusListener()
    {
        // A bare entity whose only job is to carry the listener component.
        _battleStatusCmdListenerE = Contexts.World.CreateEntity();
        _battleStatusCmdListenerE.AddWorldAnyBattleStatusChangedEventListener(this);
    }

    void TearDownBattleStatusListener()
    {
        _battleStatusCmdListenerE?.RemoveWorldAnyBattleStatusChangedEventListener(this);
        _battleStatusCmdListenerE?.Destroy();
        _battleStatusCmdListenerE = null;
    }

    /// <summary>
    /// Each block runs only when the state crosses its threshold in that direction, so receiving
    /// the same state again changes nothing.
    /// </summary>
    public void OnStartAnyLaunchState(StartEntity entity, Start.LaunchState launchState)
    {
        var contexts = Contexts.sharedInstance;

        if (_lastLaunchState < LaunchState.PrepareWorld && launchState >= LaunchState.PrepareWorld)
        {
            _worldSystems = new World.WorldSystems(contexts, _worldServices);
            _worldSystems.Initialize();
        }

        if (_lastLaunchState < LaunchState.PlayGame && launchState >= LaunchState.PlayGame)
        {
            InitializePlayState();
        }

        if (_lastLaunchState < LaunchState.PlayCastle && launchState >= LaunchState.PlayCastle)
        {
            Contexts.Meta.ViewService.InitBattleContextListeners();

            SetupBattleSystems();
            SetupBattleStatusListener();
        }

        if (_lastLaunchState >= LaunchState.PlayCastle && launchState < LaunchState.PlayCastle)
        {
            // The listener is removed before the systems it switches are torn down.
            TearDownBattleStatusListener();

            TearDownBattleSystems();
        }

        // 回到 Title， 重新组建 star 或 repair 的 world 数据。
        if (_lastLaunchState >= LaunchState.PrepareWorld && launchState < LaunchState.PrepareWorld)
        {
            // Reactive systems are stopped before Reset so that no queued world commands are
            // processed; the next upward crossing of PrepareWorld builds a fresh WorldSystems.
            _worldSystems?.DeactivateReactiveSystems();    // remove all world command

            Contexts.World.Reset();
        }

        // Must come last, because every check above compares against the previous value.
        _lastLaunchState = launchState;
    }

    void InitializePlayState()
    {
        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            // For every battle name, sets the listener-UI flag and marks that listener entity with
            // isDontDestroyOnReset.
            Contexts.BattleManager(name).isBtlMgrListenerUI = true;
            Contexts.BattleManager(name).btlMgrListenerUIEntity.isDontDestroyOnReset = true;
        }
    }

    /// <summary>
    /// Turns reactive systems back on and calls Initialize on each group again on every activation;
    /// an unknown battle name throws from the dictionary lookup.
    /// </summary>
    public void ActivateBattlePlaySystem(string battleName)
    {
        foreach (var system in _battlePlaySystems[battleName])
        {
            (system as Systems)?.ActivateReactiveSystems();
            if (system == null)
                continue;
            (system as IInitializeSystem).Initialize();
        }

        _battlePlaySystemActivated[battleName] = true;
    }

    public void DeactivateBattlePlaySystem(string battleName)
    {
        // The groups are kept; only their reactive systems stop, and FixedUpdate skips the battle
        // because of the flag.
        foreach (var system in _battlePlaySystems[battleName])
        {
            (system as Systems)?.DeactivateReactiveSystems();
        }

        _battlePlaySystemActivated[battleName] = false;
    }

    /// <summary>
    /// Called for battle-status changes on the world context; the event's battle name and flag pick
    /// which battle to switch and in which direction.
    /// </summary>
    public void OnWorldAnyBattleStatusChangedEvent(WorldEntity entity, string BattleName, bool Activate)
    {
        if (Activate)
            ActivateBattlePlaySystem(BattleName);
        else
            DeactivateBattlePlaySystem(BattleName);
    }
}
