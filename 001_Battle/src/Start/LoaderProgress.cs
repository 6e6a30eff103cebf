/*
 * Defines the state enums for each step of game launch, covering scene and asset bundle loading,
 * server, policy, account, login and join, plus the interfaces for loading resource bundles and
 * saved account info. Most enums add alias members that reuse an existing member's value, usually
 * Prepare for Init or Finished for the last step. An alias and its target are the same number, so
 * they compare equal. A switch cannot list both as case labels, and Enum.ToString may print either
 * name.
 */
namespace Start {
    public enum Launch3SceneState {
        Init,
        End,
        Finished = End,
        Prepare = Init,
    }

    /// <summary>
    /// DownloadFailed sorts between Downloading and Done, so an ordinal check such as &gt;=
    /// Downloading also matches a failed download.
    /// </summary>
    public enum ABDownloadState {
        Init, 
        ReadyDownload, 
        Start, 
        Downloading, 
        DownloadFailed, 
        Done,
        ABSuccess = Done,
        Prepare = Init,
    }
    
    public enum QueryStatusState {
        Init, CallingAPI, CallingAPIDone,
        Prepare = Init,
    }
    public enum QueryServerListState {
        Init, CallingAPI, CallingAPIDone
    }

    public enum LaunchStateTitleImage {
        Init,
        Loaded,
    }

    public enum TitleAnimState {
        Init,
        End,
        AnimEnded = End,
        Prepare = Init,
    }

    public enum AccPolicyState {
        Init,
        GDPRAge,
        PendGDPRAge,
        ServiceAgreement,
        PendServiceAgreement,
        Complete,
        Prepare = Init,
    }
    
    /// <summary>
    /// Querying is the first member and therefore the zero value, so a default or unassigned field
    /// reads as Querying.
    /// </summary>
    public enum LocationQueryState {
        Querying, 
        Failed, 
        Success
    }

    public enum QueryAccountStatusState {
        Init, 
        Querying,
        QueryFailed,
        AccountUnavail,
        AccountAvail,
        NoAccount,
        RequestIdle = Init,
        Prepare = Init,
    }

    /// <summary>
    /// The WAIT_ aliases reuse the values of the in-progress members; WAIT_PLAYER_RESTORE is the
    /// only WAIT_ name with a value of its own.
    /// </summary>
    public enum JoinState {
        Nothing,
        AccountCreating,
        AccountAccessing,
        PendingServerSwitch,
        AccountReady,
        PlayerCreatingForSvr,
        PlayerReady,
        JoinWaiting,
        NotRequireAccInfo,
        WAIT_PLAYER_RESTORE,
        WAIT_ACCOUNT_ACCESS = AccountAccessing,
        WAIT_ACCOUNT_CREATE = AccountCreating,
        WAIT_PLAYER_CREATE = PlayerCreatingForSvr,
    }

    /// <summary>
    /// Succeed aliases DownloadDone, so an equality test against Succeed is false for SetupDone and
    /// SameVersion.
    /// </summary>
    public enum GDDownloadState {
        Init,
        Downloading,
        DownloadDone,
        DownloadFailed,
        SetupDone,
        SameVersion,
        Succeed = DownloadDone,
    }
    
    public enum LoginState {
        INIT, LOGGING_IN, 
        LOGIN_FAILED_INVALID_ACCOUNT, 
        LOGIN_FAILED_CLIENT_UPREQ,
        LOGGED_IN,
        UpgradeRequired = LOGIN_FAILED_CLIENT_UPREQ,
        InvalidAccount = LOGIN_FAILED_INVALID_ACCOUNT,
        Finished = LOGGED_IN,
    }
    public enum ServerState {
        NotReady, 
        OK,
        Local,
        READY = OK,
        NotConnect = NotReady,
    }
    public enum LaunchState {
        Init,
        PendServerListReady,
        PendLoadA,
        PendLocationInfo,
        PendLaunch3SceneEnd,
        PendTitleAnimEnd,
        PendServerStatus,
        QueryAccountStatus,
        PendPolicy,
        PendGameData,
        PendDownloadAB,
        PendLoadB,
        InTitle,
        Started, 
        WorldReady,
        EnterPlay,
        Play,
        // The members below follow the launch flow in order: EntitasSystem and the scene controllers compare
        // them with < and >= (title waiting, touch, login, world, scene changes, the lobby).
        LoadConfig = Init,
        CheckingServerList = PendServerListReady,
        ChangeLaunchScene2 = PendLocationInfo,
        PendLaunch2Resource = PendServerStatus,
        ImgLoaded = PendTitleAnimEnd,
        GDDownloadDownloading = PendGameData,
        ABenchmarkDetectingWaiting = PendDownloadAB,
        ASSBDLoaded = PendLoadB,
        /// <summary>
        /// Play is 16, so JOIN is 17 and the members after it count up to MainMenuViewReady at 29;
        /// each of them compares greater than Play. Inserting a member anywhere above shifts every
        /// later value.
        /// </summary>
        JOIN = Play + 1,
        StartingWaiting,
        Loaded,
        StartSnapshot,
        PrepareWorld,
        LaunchFinish,
        BattleSceneReady,
        PlayScene,
        PlayGame,
        ChangeBattleScene,
        PendBattleResource,
        PlayCastle,
        MainMenuViewReady,
    }

    public delegate void ResourceLoaded();

    public interface IResourceLoadService {
        /// <summary>
        /// Returns void, so results reach the caller only through the ResourceLoaded callback
        /// passed as loaded.
        /// </summary>
        void StartLoadBundleType(int bundleIdx, ResourceLoaded loaded);
    }

    /// <summary>
    /// The account info stays inside the service: LoadAccInfo and SetAccInfoAndSave return nothing
    /// and GetAccInfo takes no arguments, so callers read the account through GetAccInfo.
    /// </summary>
    public interface IAccInfoLoadService {
        void SetServerMode(string serverMode);
        bool HasAccInfoSaved();
        void LoadAccInfo();
        Data.AccInfo GetAccInfo();
        void SetAccInfoAndSave(FF.Res.AccountCreate.AccountCreated account);
        void SetLastServerID(string serverID);
        void ClearAccInfo();
    }
}
