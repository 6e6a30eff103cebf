using UnityEngine;

public partial class LoadingSceneController
{
    /// <summary>
    /// Tells the login server which server the player enters now, so the next server list shows it as
    /// the latest login.
    /// </summary>
    void CallLoginServerSaveAPI()
    {
        var start = Contexts.Start;
        var serverInfo = start.startLoginServerInfo.loginServerInfo.GetCurServerInfo();
        var param = new FF.Param.SaveLoginServer()
        {
            uid = start.startAccInfoService.accInfoLoad.GetAccInfo().Guid,
            server_id = serverInfo.server_id.ToString(),
        };
        // the server entered now is the account's last server, which player/create and player/login go to
        start.startAccInfoService.accInfoLoad.SetLastServerID(param.server_id);
        start.Server.CallLoginServerAPI("login/saveServer", JsonUtility.ToJson(param), (ok, strJsCmdRes) =>
        {
            var res = ok ? JsonUtility.FromJson<FF.Res.SaveLoginServer>(strJsCmdRes) : null;
            Debug.Log("LoginServer: saveServer server_id=" + param.server_id + " res=" + (res != null ? res.res : "FAILED"));
        });
    }
}
