using Entitas;
using System.Collections.Generic;
using FF.GameLog;
using FF.GameLog.LogData;
using FENVOLIA.Backend;
using FF.Res;
using Controllers;
#pragma warning disable


namespace Start
{
    public class JoinSystem : IExecuteSystem
    {
        readonly StartContext _startContext;

        public JoinSystem(Contexts contexts)
        {
            _startContext = contexts.start;
        }

        /// <summary>
        /// Only one step acts per frame: each handler returns unless the join state matches its own
        /// and no server call is pending.
        /// </summary>
        public void Execute()
        {
            if (_startContext.startLaunchState.Value != LaunchState.JOIN)
            {
                return;
            }

            ProcessAccountCreate();
            ProcessAccountAccess();

            ProcessPlayerCreate();
        }



        void ProcessAccountAccess()
        {
            if (_startContext.startJoinState.Value != JoinState.WAIT_ACCOUNT_ACCESS)
            {
                return;
            }
            if (_startContext.startJoinState.CallingServer)
            {
                return;
            }

            Start.Data.AccInfo accInfo = _startContext.startAccInfoService.accInfoLoad.GetAccInfo();
            // CallingServer is set before the call, so the next frames skip this step instead of
            // sending a second request.
            _startContext.ReplaceStartJoinState(JoinState.WAIT_ACCOUNT_ACCESS, callingServer: true);

            // The success callback does nothing here; the join state must be moved on elsewhere.
            // Failure ends the app after the popup.
            StartInitSystem.CallAccountAccessAPI(

                (accountAccessRes) =>
                {
                },
                (error) =>
                {
                    // 開始連線前對伺服器認證傳的值出了問題
                    UI.SystemPopup.Instance.Open("Fatal Error", "missing account " + accInfo.Guid, UI.MsgPopup.ButtonFlag.OK, () =>
                    {
                        FENVOLIA.Unity.AppHelper.Quit();
                    }, false);
                });
        }

        void ProcessAccountCreate()
        {
            if (_startContext.startJoinState.Value != JoinState.WAIT_ACCOUNT_CREATE)
            {
                return;
            }
            if (_startContext.startJoinState.CallingServer)
            {
                return;
            }

            // No request is sent here; this only rewrites the same state with callingServer false.
            _startContext.ReplaceStartJoinState(JoinState.WAIT_ACCOUNT_CREATE, callingServer: false);
        }

        /// <summary>
        /// Stores the new account's credentials and moves to account access, which reads them back
        /// from the saved record.
        /// </summary>
        void OnAccountCreated(L3FuncRes l3FuncRes)
        {
            AccountCreate funcRes = FuncHelper.FuncResFromL3Res<AccountCreate>(l3FuncRes);
            AccountCreate.AccountCreated account = funcRes.account;
            _startContext.startAccInfoService.accInfoLoad.SetAccInfoAndSave(account);
            _startContext.ReplaceStartJoinState(JoinState.WAIT_ACCOUNT_ACCESS, callingServer: false);
        }

        void ProcessPlayerCreate()
        {
            if (_startContext.startJoinState.Value != JoinState.WAIT_PLAYER_CREATE)
            {
                return;
            }
            if (_startContext.startJoinState.CallingServer)
            {
                return;
            }

            // The flag stays false, so this step and its request repeat every frame while the
            // state is unchanged.
            _startContext.ReplaceStartJoinState(JoinState.WAIT_PLAYER_CREATE, callingServer: false);

            // Create account players
            // Switch server -> Create player (callingServer == false)
            StartInitSystem.CallPlayerCreateAPI(
                (res) =>
                {
                    PlayerCreate funcRes = FuncHelper.FuncResFromL3Res<PlayerCreate>(res);
                    AccountAccess.Account account = funcRes.account;

                    _startContext.ReplaceStartAccountPlayers(account.players);

                    // 遊戲中使用的玩家住體
                    var player = account.players.Find(p => p.serverID == funcRes.newServerID);



                    // Find returns null when no player matches newServerID, which makes this line
                    // throw.
                    _startContext.ReplaceStartPlayerInst(player.guid, player.accKey);

                    // Moving to WAIT_PLAYER_RESTORE stops the repeated create requests.
                    _startContext.ReplaceStartJoinState(JoinState.WAIT_PLAYER_RESTORE, callingServer: false);

                    // The account is cast to the creation type so its guid, pass key, last server
                    // and country code are saved.
                    _startContext.startAccInfoService.accInfoLoad.SetAccInfoAndSave((FF.Res.AccountCreate.AccountCreated)account);

                    // ga 玩家開始遊戲後
                    SDKHelper.Instance.LogEvent("tutorial progress", "tutorial");


                    // 埋點
                    List<string> Gifts = new List<string>()
                    {
                        "Guest",
                    };
                    // player_id 玩家 id account_id 帳號 id
                    FF.GameLog.GameLog.Log(new common_register(player.guid, account.guid, Gifts, account.countryCode));
                    // The report reuses the player guid for both role id and role name and sends
                    // zero money, with creation time in seconds.
                    JalsaViaSDKBase.Instance.userReportData.dataType = 2;
                    JalsaViaSDKBase.Instance.userReportData.roleID = player.guid;
                    JalsaViaSDKBase.Instance.userReportData.roleName = player.guid;
                    JalsaViaSDKBase.Instance.userReportData.moneyNum = 0;
                    JalsaViaSDKBase.Instance.userReportData.roleCTime = (long)FENVOLIA.Helper.Utils.CurrentSystemTimeInSec();
                    JalsaViaSDKBase.Instance.SendUserDataReportNJSDK();
                },

                (error) =>
                {
                });
        }
    }
}
