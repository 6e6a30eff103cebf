/*
 * Runs every frame and starts the player login once the launch reaches Loaded while login is still
 * INIT. It sends the stored guid and account key with the current language code. The answer either
 * marks the account invalid or opens the server session, optionally sets up chat, stores the login
 * result, and advances the launch state.
 */
using Entitas;
using FF;
using FF.Res;
using FENVOLIA.Backend;

namespace Start
{
    /// <summary>
    /// After the title touch (LaunchState.Loaded) logs the chosen player in: the answer opens the session
    /// (session key, next sequence number), is kept in startLoginState for the World context, and moves
    /// the launch on to PrepareWorld and LaunchFinish.
    /// </summary>
    public class LoginSystem : IExecuteSystem
    {
        readonly StartContext _startContext;

        public LoginSystem(Contexts contexts)
        {
            _startContext = contexts.start;
        }

        public void Execute()
        {
            // Both states are needed. The launch state gates login on the title step, and the
            // login state stops a second request while one is pending or after it has finished.
            if (_startContext.startLaunchState.Value != LaunchState.Loaded || _startContext.startLoginState.Value != LoginState.INIT)
                return;

            // Both states change before the request is sent, so later frames fail the guard and
            // the login is sent only once.
            _startContext.ReplaceStartLaunchState(LaunchState.StartSnapshot);
            _startContext.ReplaceStartLoginState(LoginState.LOGGING_IN, null);
            var param = new FF.Param.PlayerLogin()
            {
                guid = _startContext.startPlayerInst.guid,
                accKey = _startContext.startPlayerInst.accKey,
                langCode = Contexts.Meta.LocalConfigService.GetLanguageCode(),
            };
            _startContext.Server.CallBareAPI("player/login", param, (l3FuncRes) =>
            {
                var res = FuncHelper.FuncResFromL3Res<PlayerLogin>(l3FuncRes);
                // Any non-OK answer marks the account invalid. The launch state stays at
                // StartSnapshot, so this system does not retry on its own.
                if (!l3FuncRes.IsOK())
                {
                    _startContext.ReplaceStartLoginState(LoginState.InvalidAccount, null);
                    return;
                }
                var meta = res.loginRes.meta;
                // The session uses the server's guid, session key, sequence number and last action
                // date, so later sequence-numbered calls depend on this running first.
                _startContext.Server.SetupForSession(meta.guid, meta.sesKey, meta.seqNo, meta.lastActionDate);
                // The check against true also skips chat when the chat config is missing.
                if (Contexts.Meta.LocalConfigService.LocalConfig.chat?.enabled == true)
                    _startContext.SetupChatClient(_startContext.GetPlayServer(_startContext.startAccInfoService.accInfoLoad.GetAccInfo().LastServerID).serverNo, param.langCode, 0, res.loginRes.user.gameUserID, meta.sesKey);
                _startContext.ReplaceStartLoginState(LoginState.Finished, res.loginRes);
                // Both launch states are set in turn within one callback, leaving LaunchFinish as
                // the final value.
                _startContext.ReplaceStartLaunchState(LaunchState.PrepareWorld);
                _startContext.ReplaceStartLaunchState(LaunchState.LaunchFinish);
            });
        }
    }
}
