using System;
using Entitas;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Sets the start context up and drives the launch states up to the title: server mode, location,
    /// server status and game-data hash, game-data and asset download, then the join (account create or
    /// access, player create) that JoinSystem carries on, and the login server's list. After the title
    /// (LoginSystem) it carries the battle scene's states on to the lobby. One step acts per frame; a step
    /// waiting for a server answer does nothing until the answer arrives.
    /// </summary>
    public class StartInitSystem : IInitializeSystem, IExecuteSystem
    {
        readonly StartContext _startContext;
        bool _calling;
        string _gdHash;
        GameData.TextData _textData;

        public StartInitSystem(Contexts contexts)
        {
            _startContext = contexts.start;
        }

        public void Initialize()
        {
            _startContext.ReplaceStartLaunchState(LaunchState.LoadConfig);
            _startContext.ReplaceStartServerState(ServerState.NotConnect);
            _startContext.ReplaceStartQueryStatusState(QueryStatusState.Prepare);
            _startContext.ReplaceStartQueryAccountStatusState(QueryAccountStatusState.Prepare);
            _startContext.ReplaceStartQueryServerListState(QueryServerListState.Init);
            _startContext.ReplaceStartGDDownloadState(GDDownloadState.Init);
            _startContext.ReplaceStartABDownloadState(ABDownloadState.Prepare);
            _startContext.ReplaceStartNetworkStatus(false, false);
            _startContext.ReplaceStartUserTimeSlip(0);
            _startContext.ReplaceStartAccPolicyState(AccPolicyState.Prepare);
            _startContext.ReplaceStartLaunch3SceneState(Launch3SceneState.Prepare);
            _startContext.ReplaceStartTitleAnimState(TitleAnimState.Prepare);
            _startContext.ReplaceStartLocationQueryState(LocationQueryState.Querying, null);
            _startContext.ReplaceStartJoinState(JoinState.Nothing, false);
            _startContext.ReplaceStartLoginState(LoginState.INIT, null);
            // The one listener entity the world's badge systems register their Start listeners on.
            _startContext.isStartListener = true;

            // The publisher's SDK bridge is made before the title, which shows its notice when the title is ready.
            JalsaViaSDKBase.InitNJSDK();

            _startContext.SetServerMode(Contexts.Meta.LocalConfigService.LocalConfig.defaultServerMode);
            // The fonts of the config's language, before the first scene's texts wake.
            Contexts.Meta.FontService.Load(Contexts.Meta.LocalConfigService.GetLanguageCode());
            _startContext.startAccInfoService.accInfoLoad.LoadAccInfo();
        }

        public void Execute()
        {
            if (_calling)
                return;

            switch (_startContext.startLaunchState.Value)
            {
                case LaunchState.LoadConfig:
                    _startContext.ReplaceStartLaunchState(LaunchState.ChangeLaunchScene2);
                    QueryLocation();
                    break;
                case LaunchState.PendLaunch3SceneEnd:
                    if (_startContext.startLaunch3SceneState.Value == Launch3SceneState.Finished)
                        _startContext.ReplaceStartLaunchState(LaunchState.PendLaunch2Resource);
                    break;
                case LaunchState.PendLaunch2Resource:
                    if (_startContext.startQueryStatusState.Value == QueryStatusState.Init)
                    {
                        // The persistent overlay makes its system popup and toast from "ui_new" (at hand from the start, as
                        // Launch2's scene UI is) before the first server call, whose errors it shows.
                        GlobalUI.Instance.Initialize();
                        CallMetaQueryStatus();
                    }
                    break;
                case LaunchState.ImgLoaded:
                    if (_startContext.startTitleAnimState.Value == TitleAnimState.AnimEnded)
                        _startContext.ReplaceStartLaunchState(LaunchState.GDDownloadDownloading);
                    break;
                case LaunchState.GDDownloadDownloading:
                    // after a reboot (SameVersion) the data is fetched again: the game-data service skips the tables of
                    // the same hash and language, and takes the text of a language the player changed
                    if (_startContext.startGDDownloadState.Value == GDDownloadState.Init || _startContext.startGDDownloadState.Value == GDDownloadState.SameVersion)
                        DownloadGameData();
                    else if (_startContext.startGDDownloadState.Value == GDDownloadState.Succeed)
                    {
                        Contexts.GameData.SetupCache();
                        Utilities.TextFormatter.SetGameData(Contexts.GameData.GameData);
                        Contexts.Meta.TextService.SetupText(_textData);
                        _startContext.ReplaceStartLaunchState(LaunchState.ABenchmarkDetectingWaiting);
                    }
                    break;
                case LaunchState.ABenchmarkDetectingWaiting:
                    if (_startContext.startABDownloadState.Value == ABDownloadState.Prepare)
                        DownloadAssets();
                    else if (_startContext.startABDownloadState.Value == ABDownloadState.ABSuccess)
                        _startContext.ReplaceStartLaunchState(LaunchState.ASSBDLoaded);
                    break;
                case LaunchState.ASSBDLoaded:
                case LaunchState.InTitle:
                    StartJoin();
                    break;
                case LaunchState.JOIN:
                    if (_startContext.startJoinState.Value == JoinState.JoinWaiting)
                        _startContext.ReplaceStartLaunchState(LaunchState.CheckingServerList);
                    break;
                case LaunchState.BattleSceneReady:
                case LaunchState.PlayScene:
                    // The scene controller has started loading the battle scene; its controller moves on when it is in.
                    // The play state comes first: the scene's objects show the idle battle as they start.
                    _startContext.ReplaceStartLaunchState(LaunchState.PlayGame);
                    _startContext.ReplaceStartLaunchState(LaunchState.ChangeBattleScene);
                    break;
                case LaunchState.ChangeBattleScene:
                    // BattleSceneController moves on when the scene has loaded; a load that finished before the
                    // step above (its root is already up) is carried on here.
                    if (GameInst.BattleRoot != null)
                        _startContext.ReplaceStartLaunchState(LaunchState.PendBattleResource);
                    break;
                case LaunchState.PendBattleResource:
                    // The battle scene's root and resource manager are up: the battles.
                    if (GameInst.BattleRoot != null && GameInst.BattleResourceManager != null)
                        _startContext.ReplaceStartLaunchState(LaunchState.PlayCastle);
                    break;
                case LaunchState.PlayCastle:
                    // The lobby UI has started.
                    if (UIBattle.Instance != null)
                        _startContext.ReplaceStartLaunchState(LaunchState.MainMenuViewReady);
                    break;
                case LaunchState.CheckingServerList:
                    if (_startContext.startQueryServerListState.Value == QueryServerListState.Init)
                        CallLoginServerInfoAPI();
                    else if (_startContext.startQueryServerListState.Value == QueryServerListState.CallingAPIDone)
                    {
                        // the title starts on the account's server, the one the join went to (a switch in the lobby or the title sets it)
                        var list = _startContext.startLoginServerInfo.loginServerInfo;
                        if (int.TryParse(_startContext.startAccInfoService.accInfoLoad.GetAccInfo().LastServerID, out var serverID) && list.serverInfoDic.ContainsKey(serverID))
                            list.curServerId = serverID;
                        _startContext.ReplaceStartLaunchState(LaunchState.StartingWaiting);
                    }
                    break;
            }
        }

        void QueryLocation()
        {
            _calling = true;
            GameInst.Downloader.SendGeoLocationInfoRequest(_startContext.GetDataABUrl(), 5, (ok, locationInfo) =>
            {
                _calling = false;
                _startContext.ReplaceStartLocationQueryState(ok ? LocationQueryState.Success : LocationQueryState.Failed, locationInfo.CountryCode2Letter);
                _startContext.ReplaceStartLaunchState(LaunchState.PendLaunch3SceneEnd);
            });
        }

        /// <summary>
        /// Asks the server for its status, its game time and the hash of the game data to use.
        /// </summary>
        void CallMetaQueryStatus()
        {
            _calling = true;
            _startContext.ReplaceStartQueryStatusState(QueryStatusState.CallingAPI);
            _startContext.Server.CallBareAPI("meta/queryStatus", new FuncParam(), (l3FuncRes) =>
            {
                _calling = false;
                var res = FuncHelper.FuncResFromL3Res<MetaQueryStatus>(l3FuncRes);
                _startContext.ReplaceStartQueryStatusState(QueryStatusState.CallingAPIDone);
                if (!l3FuncRes.IsOK())
                    return;
                _gdHash = res.gdHash;
                _startContext.Server.GDHash = res.gdHash;
                _startContext.ReplaceStartServerState(ServerState.READY);
                _startContext.ReplaceStartLaunchState(LaunchState.ImgLoaded);
            }, (error) =>
            {
                _calling = false;
                _startContext.ReplaceStartQueryStatusState(QueryStatusState.Init);
            });
        }

        /// <summary>
        /// Fetches the client game data and the text of the current language for the server's hash, and the
        /// asset-bundle game data of this platform, and hands them to the game-data service.
        /// </summary>
        void DownloadGameData()
        {
            var gdHash = _gdHash;
            var langCode = Contexts.Meta.LocalConfigService.GetLanguageCode();
            _calling = true;
            _startContext.ReplaceStartGDDownloadState(GDDownloadState.Downloading);
            GameInst.Downloader.SendTextRequest(_startContext.GetDataCliUrl(gdHash), (okCli, jsonCli) =>
            {
                GameInst.Downloader.SendTextRequest(_startContext.GetDataTxtUrl(gdHash, langCode), (okTxt, jsonTxt) =>
                {
                    GameInst.Downloader.SendTextRequest(_startContext.GetDataABUrl(), (okAB, jsonAB) =>
                    {
                        _calling = false;
                        if (!okCli || !okTxt || !okAB)
                        {
                            _startContext.ReplaceStartGDDownloadState(GDDownloadState.DownloadFailed);
                            return;
                        }
                        _textData = JsonUtility.FromJson<GameData.TextData>(jsonTxt);
                        // The game-data service generates the tables over the next frames and then sets Succeed.
                        Contexts.GameData.SetupGameData(jsonCli, jsonAB, _textData, gdHash, langCode, (cur, total) => { });
                    });
                });
            });
        }

        /// <summary>
        /// Asks the login server for the server list and this account's logins on them; the title's
        /// server switch and the touch to start read the list.
        /// </summary>
        void CallLoginServerInfoAPI()
        {
            var param = new FF.Param.LoginServerInfo() { uid = _startContext.startAccInfoService.accInfoLoad.GetAccInfo().Guid };
            _calling = true;
            _startContext.ReplaceStartQueryServerListState(QueryServerListState.CallingAPI);
            _startContext.Server.CallLoginServerAPI("login/serverInfo", JsonUtility.ToJson(param), (ok, strJsCmdRes) =>
            {
                _calling = false;
                if (!ok)
                {
                    _startContext.ReplaceStartQueryServerListState(QueryServerListState.Init);
                    return;
                }
                var res = JsonUtility.FromJson<LoginServerInfo>(strJsCmdRes);
                _startContext.ReplaceStartLoginServerInfo(new LoginServerInfoParse(res.servers, res.login));
                _startContext.ReplaceStartQueryServerListState(QueryServerListState.CallingAPIDone);
            });
        }

        void DownloadAssets()
        {
            _startContext.ReplaceStartABDownloadState(ABDownloadState.Downloading);
            Contexts.Meta.AssetService.StartDownloadAssetsFromServerMulti(
                (rate) => _startContext.ReplaceStartABDownloadInfo(rate),
                (count) => { },
                (success, errmsg) => _startContext.ReplaceStartABDownloadState(success ? ABDownloadState.ABSuccess : ABDownloadState.DownloadFailed));
        }

        /// <summary>
        /// Creates the account when none is saved for this server mode, then hands on to JoinSystem's
        /// account access.
        /// </summary>
        void StartJoin()
        {
            var accInfoLoad = _startContext.startAccInfoService.accInfoLoad;
            var saved = accInfoLoad.HasAccInfoSaved() && !string.IsNullOrEmpty(accInfoLoad.GetAccInfo().Guid);
            // a new account goes through the consent step first
            if (!saved && !PolicyTaken())
                return;
            _startContext.ReplaceStartLaunchState(LaunchState.JOIN);
            if (saved)
            {
                _startContext.ReplaceStartJoinState(JoinState.WAIT_ACCOUNT_ACCESS, false);
                return;
            }
            _startContext.ReplaceStartJoinState(JoinState.WAIT_ACCOUNT_CREATE, true);
            // the consent popups' choices and e-mail auth key, where the player went through them
            var policy = _startContext.hasStartAccPolicyInfo ? _startContext.startAccPolicyInfo : null;
            var param = new FF.Param.AccountCreate()
            {
                countryCode = _startContext.startLocationQueryState.CountryCode,
                guid = accInfoLoad.GetAccInfo().Guid,
                gdprAuthKey = policy?.certificateRandomKey,
                agrees = policy?.agrees ?? new FF.Param.AccountCreate.Agrees() { service = true, policy = true },
            };
            _startContext.Server.CallBareAPI("account/create", param, (l3FuncRes) =>
            {
                var res = FuncHelper.FuncResFromL3Res<AccountCreate>(l3FuncRes);
                accInfoLoad.SetAccInfoAndSave(res.account);
                _startContext.ReplaceStartJoinState(JoinState.WAIT_ACCOUNT_ACCESS, false);
            });
        }

        /// <summary>
        /// The consent step of a new account (AccPolicyState), one popup at a time, each handing on when it closes:
        /// where the country asks for it (JP, the country the launch takes through Launch3Scene) the age check
        /// (GDPR/AgePopup, under 16 a guardian's e-mail check) and then the service agreement; elsewhere none.
        /// </summary>
        bool PolicyTaken()
        {
            switch (_startContext.startAccPolicyState.State)
            {
                case AccPolicyState.Init:
                    _startContext.ReplaceStartAccPolicyState(_startContext.startLocationQueryState.CountryCode == "JP" ? AccPolicyState.GDPRAge : AccPolicyState.Complete);
                    return false;
                case AccPolicyState.GDPRAge:
                    _startContext.ReplaceStartAccPolicyState(AccPolicyState.PendGDPRAge);
                    UI.SystemPopup.Instance.OpenSceneUIPopup("GDPR/AgePopup", new UnityEngine.Events.UnityAction(() => _startContext.ReplaceStartAccPolicyState(AccPolicyState.ServiceAgreement)));
                    return false;
                case AccPolicyState.ServiceAgreement:
                    _startContext.ReplaceStartAccPolicyState(AccPolicyState.PendServiceAgreement);
                    UI.SystemPopup.Instance.OpenSceneUIPopup("AccServiceAgreementPopup", new UnityEngine.Events.UnityAction(() => _startContext.ReplaceStartAccPolicyState(AccPolicyState.Complete)));
                    return false;
                default:
                    return _startContext.startAccPolicyState.State == AccPolicyState.Complete;
            }
        }

        /// <summary>
        /// Account access with the saved credentials: keeps the account's players and links, then picks
        /// the player of the last server (join waits for the title touch) or asks for one to be created.
        /// </summary>
        public static void CallAccountAccessAPI(Action<AccountAccess> cbSuccess, Action<string> cbFailure)
        {
            var startContext = Contexts.Start;
            var accInfo = startContext.startAccInfoService.accInfoLoad.GetAccInfo();
            var param = new FF.Param.AccountAccess()
            {
                guid = accInfo.Guid,
                passKey = accInfo.PassKey,
                os = Build.PlayerPlatform,
            };
            startContext.Server.CallBareAPI("account/access", param, (l3FuncRes) =>
            {
                var res = FuncHelper.FuncResFromL3Res<AccountAccess>(l3FuncRes);
                if (!l3FuncRes.IsOK())
                {
                    cbFailure(res.fec);
                    return;
                }
                var account = res.account;
                startContext.SetAccountConnect(account);
                startContext.ReplaceStartAccountPlayers(account.players);
                // the player of the account's last server as this device keeps it (the title's save and the lobby's switch set it)
                var player = account.players.Find(p => p.serverID == accInfo.LastServerID);
                if (player != null)
                {
                    startContext.ReplaceStartPlayerInst(player.guid, player.accKey);
                    startContext.ReplaceStartJoinState(JoinState.JoinWaiting, false);
                }
                else
                {
                    startContext.ReplaceStartJoinState(JoinState.WAIT_PLAYER_CREATE, false);
                }
                cbSuccess(res);
            }, (error) => cbFailure(null));
        }

        /// <summary>
        /// Creates the player of the account on its last server.
        /// </summary>
        public static void CallPlayerCreateAPI(L2CBFunc cbSuccess, L2CBFail cbFailure)
        {
            var accInfo = Contexts.Start.startAccInfoService.accInfoLoad.GetAccInfo();
            var param = new FF.Param.PlayerCreate()
            {
                guid = accInfo.Guid,
                passKey = accInfo.PassKey,
                serverID = accInfo.LastServerID,
            };
            Contexts.Start.ReplaceStartJoinState(JoinState.WAIT_PLAYER_CREATE, true);
            Contexts.Start.Server.CallBareAPI("player/create", param, (l3FuncRes) =>
            {
                cbSuccess(l3FuncRes);
                Contexts.Start.ReplaceStartJoinState(JoinState.JoinWaiting, false);
            }, cbFailure);
        }
    }
}
