/*
 * Singleton base for the SDK bridge. InitNJSDK finds or creates a persistent GameObject named by
 * mediationName, attaches the Android implementation and starts it; Instance returns that object
 * afterwards. The base holds the shared session state (uid, token, device id, channel, login
 * flags, report data and pay callbacks) that the implementation fills in from SDK callbacks. It
 * also holds the callback type names, used both as Java method names and as JSON callbackType
 * values. Feature methods are empty virtuals for the implementation to override. LogoutGame
 * returns to the launch scene, either through UIBattle or by stopping the backends and waiting for
 * pending requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JalsaViaSDKBase : MonoBehaviour
{
    // Self Variable
    protected static object _lock = new object();

    public const string CALLBACKTYPE_Login = "Login";
    public const string CALLBACKTYPE_Logout = "Logout";
    public const string CALLBACKTYPE_Exit = "Exit";
    public const string CALLBACKTYPE_Pay = "Pay";
    public const string CALLBACKTYPE_Init = "Init";
    public const string CALLBACKTYPE_GetUserInfo = "GetUserInfo";
    public const string CALLBACKTYPE_AntiAddiction = "AntiAddiction";
    public const string CALLBACKTYPE_GetConfigInfo = "GetConfigInfo";
    public const string CALLBACKTYPE_IsLogin = "IsLogin";
    public const string CALLBACKTYPE_Register = "Register";
    public const string CALLBACKTYPE_UserCenter = "UserCenter";

    public JalsaViaSDKBase()
    {
    }

    /// <summary>
    /// Defaults that SDK callbacks replace; InitPlatformNJSDK resets SDKUid to empty.
    /// </summary>
    public string SDKUid = "test";
    public string Mid = "test";
    public string Token = "test";
    public string PubKey = "test";
    public string os = "0"; //0android 1ios 2unknown 3other

    public string channel = "1";
    public string subchannel = "1200 ";
    public bool IsInitNJSDK;
    public bool IsLoginNJSDK;
    public bool IsLoginOutNJSDK;
    /// <summary>
    /// Name of the GameObject the SDK object lives on; InitNJSDK looks it up before creating one.
    /// </summary>
    protected static string mediationName = "AndroidSZXKCallback";
    public JalsaViaSDKUserExtraData userReportData;
    public static bool IsInitSuccessNJSDK;
    protected static JalsaViaSDKBase _Instance;
    public Action successCallback;
    public Action failCallback;

    public static JalsaViaSDKBase Instance
    {
        get
        {
            return _Instance;
        }
    }
    /// <summary>
    /// 场景中不存在对象时创建对象
    /// </summary>
    /// <returns></returns>
    public static JalsaViaSDKBase InitNJSDK()
    {
        lock (_lock)
        {
            if (_Instance == null)
            {
                // An existing object with this name is reused, but init is not called for it.
                GameObject go = GameObject.Find(mediationName);
                if (go == null)
                {
                    go = new GameObject(mediationName);
                    DontDestroyOnLoad(go);

                    // The Android implementation is attached on every platform.
                    _Instance = go.AddComponent<JalsaViaSDKAndroid>();
                    IsInitSuccessNJSDK = false;
                    _Instance.IsInitNJSDK = false;
                    _Instance.IsLoginNJSDK = false;
                    _Instance.IsLoginOutNJSDK = false;

                    _Instance.SDKUid = "";
                    _Instance.InitPlatformNJSDK();
                }
                else
                {
                    _Instance = go.GetComponent<JalsaViaSDKBase>();
                }
            }
            else
            {
                // Calling again after the instance exists re-runs platform init, which resets the
                // login state.
                _Instance.InitPlatformNJSDK();
            }
        }
        return _Instance;
    }
    //退出流程
    public void LogoutGame()
    {
        // When a battle UI is present, its reboot handles logout. Otherwise the time rate is reset
        // to 1 and the coroutine below runs.
        if (UIBattle.Instance)
        {
            UIBattle.Instance.RebootGame();
        }
        else
        {

            Contexts.Meta.TimeService.SetTimeRate(1);

            StartCoroutine(LogoutGameAsync());
        }
    }

    /// <summary>
    /// 返回开始场景
    /// </summary>
    /// <returns></returns>

    IEnumerator LogoutGameAsync()
    {
        //StartBackendsCommand的工作的确认做完了服务器请求后的动作
        //保险起见，再做一次检查：
        //1. 停止线程之前，对请求队列的线程安全性，因为不保证队列是线程安全的
        Contexts.Start.StopBackends();
        //2. 如果停止之前，还做了服务器登录请求，而还没有来的及将请求发出队列的话，Contexts.Start.StopBackends就不会停止，然后当Contexts.Start.StopBackends最终执行后，会出现又有新的Socket重新连接，则相当于还没有登出，就已经进入了初始界面，这里选择等
        var serverEx = (FENVOLIA.Backend.AppServer)Contexts.Start.Server;
        // Waits one frame at a time until the server has no request in flight.
        while (serverEx.IsSendingRequest)
        {
            yield return null;
        }
        var scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        // The scene change starts only after that wait, from the active scene.
        FFScene.SceneHelper.Instance.StartSceneChange(scene, "Launch1Scene");
    }

    #region virtual

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void InitPlatformNJSDK()
    {
    }
    /// <summary>
    /// 显示公告
    ///<summary>
    public virtual void ShowNotice()
    {
    }
    /// <summary>
    /// 登录
    /// </summary>
    public virtual void LoginNJSDK()
    {
    }
    /// <summary>
    /// 显示玩家中心
    /// </summary>
    public virtual void ShowFloatingMenuNJSDK()
    {
    }
    /// <summary>
    /// 隐藏玩家中心
    /// </summary>
    public virtual void HideFloatingMenuNJSDK()
    {
    }
    /// <summary>
    /// 角色上报数据
    /// </summary>
    public virtual void SendUserDataReportNJSDK()
    {
    }
    /// <summary>
    /// 调用支付
    /// </summary>
    public virtual void PayNJSDK(string product_id, int status, string amount, string month_pay_amount,
        string pay_url, string order_no, Action SuccessCallback, Action FailCallback, string json = "")
    {
    }
    /// <summary>
    /// 登出
    /// </summary>
    public virtual void LoginoutNJSDK()
    {
    }
    /// <summary>
    /// 加入QQ群
    /// </summary>
    public virtual void JoinQQGroup()
    {
    }
    #endregion

    #region  base
    /// <summary>
    /// 玩家信息请求回调
    /// </summary>
    protected static void OnGetUserInfoBase()
    {
    }
    /// <summary>
    /// 加载服务器信息
    /// </summary>
    private static void OnLoadedServerInfo()
    {
    }

    #endregion

    public static string GetPlatformNum()
    {
        // Returns "1" on every platform.
        return "1";
    }

}
