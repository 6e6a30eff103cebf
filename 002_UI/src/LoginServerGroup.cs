/*
 * Shows the current login server's name and a recommended or not-recommended marker. Start
 * subscribes to CurServerIdChange and calls the handler once to fill the view; OnDestroy
 * unsubscribes. The switch button loads its prefab on first use, caches it, and places it under an
 * object named UIRoot.
 */
using Res = FF.Res;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using FF;
using Meta;

public class LoginServerGroup : MonoBehaviour
{
    public WorkGroup[] workGroup;
    public Image ImgSeverState;
    public LocalizedText TextSeverState;
    public LocalizedText TextSeverName;

    PrefabAsset prefab;
    FF.LoginServerInfoParse loginServerInfo;

    void Start()
    {
        loginServerInfo = Contexts.sharedInstance.start.startLoginServerInfo.loginServerInfo;
        loginServerInfo.CurServerIdChange += CurServerIdChangeHandler;

        CurServerIdChangeHandler();
    }

    void OnDestroy()
    {
        loginServerInfo.CurServerIdChange -= CurServerIdChangeHandler;
    }

    void CurServerIdChangeHandler()
    {
        var serverInfo = loginServerInfo.GetCurServerInfo();
        TextSeverName.SetText(serverInfo.name);
        SetWork(serverInfo);
    }

    public void OnClickSeverSwitch()
    {
        if (prefab == null)
            prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_optionmenu", "Server/LoginServerSwitch");

        if (null != prefab)
        {
            GameObject go = GameObject.Find("UIRoot");
            if (go != null)
                prefab.CreateInst(go.transform, false);
        }
    }

    void SetWork(Res.ServerInfo serverInfo)
    {
        // A working server counts as Recommended. Each WorkGroup image is enabled only when its
        // type matches, so exactly the matching entries show.
        var type = serverInfo.is_working ? WorkType.Recommended : WorkType.NotRecommended;

        foreach (var w in workGroup)
            w.imgWork.enabled = (w.type == type);
    }
}
