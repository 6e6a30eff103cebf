/*
 * One entry in the server selection list. Init looks the server up by id in the shared login
 * server info, where the id must exist, then sets the maintenance icons, name, current-server
 * highlight, recent-login tag and new-server tag and keeps the callback. A click on a server under
 * maintenance only shows a toast; otherwise it makes this server current and invokes the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using FF;
using FF.Res;


public class ServerInfoCell : MonoBehaviour
{
    public WorkGroup[] workGroup;

    public Text textServer;
    public Image selectedImage;
    public GameObject TagLatelyLogin;
    public GameObject TagNewServer;

    public Image ImgBG;
    public GameObject touchPanel;

    private ServerInfo serverInfo;
    private UnityAction clickCB;

    #region Util
    public void Init(int serverId, long curTime, UnityAction callback)
    { 
        var loginServerInfo = Contexts.sharedInstance.start.startLoginServerInfo.loginServerInfo;
        serverInfo = loginServerInfo.serverInfoDic[serverId];

        // 서버 점검상태
        SetWorking();

        textServer.text = serverInfo.name;
        selectedImage.enabled = loginServerInfo.curServerId == serverInfo.server_id;

        // 최근 로그인한 서버 표시
        TagLatelyLogin.SetActive(loginServerInfo.loginInfoDic.ContainsKey(serverId));
        // 신규 서버 표시
        long passedSeconds = (curTime - serverInfo.iOpenTime) / TimeSpan.TicksPerSecond; // CommonConst.UNIT_TICS_PER_SEC(10000000)
        // New means opened at most 604800 seconds (7 days) ago; e.g. 3 days gives 259200 and shows
        // the tag, and an open time after curTime gives a negative value and also shows it.
        TagNewServer.SetActive(passedSeconds <= 7 * 24 * 60 * 60);

        clickCB = callback;
    }

    protected void OnDisable()
    {
        CleanUp();
    }

    protected void OnDestroy()
    {
        CleanUp();
    }
    #endregion

    public void OnClick()
    {
        // 서버 점검
        if (!serverInfo.is_working)
        {
            GlobalUI.Instance.OpenToastMessage("SYSTEM_MAINTENANCE_SERVER");
            return;
        }

        Contexts.sharedInstance.start.startLoginServerInfo.loginServerInfo.curServerId = serverInfo.server_id;

        if (clickCB != null)
        {
            clickCB();
        }
    }

    public void CleanUp()
    {
        
    }

    public void SetWorking()
    {
        var wkType = serverInfo.is_working ? WorkType.OK : WorkType.MA;
        foreach (var group in workGroup)
        {
            // Only the images whose type matches the server's state stay enabled.
            group.imgWork.enabled = group.type == wkType;
        }
    }
}
