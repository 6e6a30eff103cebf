/*
 * Android side of the SDK bridge. Calls go out to the current Unity activity through
 * AndroidJavaObject. Results come back as JSON strings in OnUnityGameSdkCallBack, which dispatches
 * on callbackType to per-feature handlers. Init success chains into GetGameInfo, a login request
 * and hiding the float menu. Login success requests user info, whose Uid is stored and written
 * into the saved account info. PayNJSDK stores the success and fail callbacks on the instance
 * before calling the SDK, and later pay results fire them. IsInitNJSDK, IsLoginNJSDK and
 * IsLoginOutNJSDK track state across these callbacks.
 */
using System;
using UnityEngine;

public class JalsaViaSDKAndroid : JalsaViaSDKBase
{
    /// <summary>
    /// Used only to fetch the current activity in InitPlatformNJSDK.
    /// </summary>
    private AndroidJavaClass unityJavaClass;
    /// <summary>
    /// The current activity. It is null until InitPlatformNJSDK runs, and every SDK call goes
    /// through it.
    /// </summary>
    public AndroidJavaObject UnityJavaObject;

    #region  set get
    public string EorrMessage { get; set; }
    #endregion

    #region  android 接口
    /// <summary>
    /// 进入游戏公告
    /// </summary>      
    public override void ShowNotice()
    {
        // A static call, unlike the instance calls made by the other methods.
        UnityJavaObject.CallStatic("ShowNotice");
    }
    /// <summary>
    /// 登录
    /// </summary>    
    public override void LoginNJSDK()
    {
        // The Java method name is the same string as the Login callback type; the false argument
        // is passed through unchanged.
        UnityJavaObject.Call(CALLBACKTYPE_Login, false);
    }
    /// <summary>
    /// 显示浮标
    /// </summary>
    public override void ShowFloatingMenuNJSDK()
    {
    }
    /// <summary>
    /// 隐藏浮标
    /// </summary>
    public override void HideFloatingMenuNJSDK()
    {
        UnityJavaObject.Call("hideFloatMenu");
    }
    /// <summary>
    /// 角色数据上报
    /// </summary>
    public override void SendUserDataReportNJSDK()
    {
        // Sends the int dataType of the shared report data as a decimal string, for example 3
        // becomes "3".
        SendUserDataReport(JalsaViaSDKBase.Instance.userReportData.dataType.ToString());
    }
    /// <summary>
    /// 支付
    /// </summary>    
    public override void PayNJSDK(string product_id, int status, string amount, string month_pay_amount,
        string pay_url, string order_no, Action SuccessCallback, Action FailCallback, string json = "")
    {
        // Without an activity the call does nothing, and the callbacks are not stored.
        if (UnityJavaObject != null)
        {
            // Only one pair of callbacks is held, so a second pay call before the first result
            // replaces the first pair.
            successCallback = SuccessCallback;
            failCallback = FailCallback;
            // Role values are sent as strings, for example a roleLevel of 12 becomes "12".
            UnityJavaObject.Call(CALLBACKTYPE_Pay, status, amount, month_pay_amount, pay_url, order_no, userReportData.roleID, userReportData.roleName, userReportData.roleLevel.ToString(), userReportData.serverID, userReportData.serverName, userReportData.moneyNum.ToString(), userReportData.vip.ToString());
        }
    }
    /// <summary>
    /// 登出
    /// </summary>
    public override void LoginoutNJSDK()
    {
        UnityJavaObject.Call(CALLBACKTYPE_Logout);
    }
    /// <summary>
    /// 加入QQ
    /// </summary>
    public override void JoinQQGroup()
    {
        UnityJavaObject.Call<bool>("joinQQGroup", "QQ_GROUP_KEY_PLACEHOLDER");
    }
    #endregion

    #region override

    /// <summary>
    /// 初始化sdk
    /// </summary>
    public override void InitPlatformNJSDK()
    {
        // Clears state before starting, so a re-init from InitNJSDK starts logged out with an
        // empty SDKUid.
        JalsaViaSDKBase.IsInitSuccessNJSDK = false;
        IsInitNJSDK = false;
        IsLoginNJSDK = false;
        IsLoginOutNJSDK = false;

        SDKUid = "";

        //测试数据
        InitUserDataReport();

        // GetPlatformNum returns "1", so os is always "1" after init.
        os = JalsaViaSDKBase.GetPlatformNum();
        unityJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        UnityJavaObject = unityJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Starts SDK init; the result arrives as an Init callback handled by
        // InitPlatformSDKCallBack.
        UnityJavaObject.Call("InitSDK");
    }

    //测试数据
    private void InitUserDataReport()
    {
        // Replaces any earlier report data with a fresh object, so role values from before are
        // dropped.
        userReportData = new JalsaViaSDKUserExtraData();

        userReportData.roleID = "";
        userReportData.roleName = null;
        userReportData.roleLevel = 0;
        //默认
        userReportData.serverID = "1991";
        userReportData.serverName = "allSer";
        userReportData.roleCTime = 0;
        userReportData.professionID = 0;
        userReportData.profession = "无";
        userReportData.power = 0L;
        userReportData.moneyNum = 0L;
        userReportData.vip = 0;
        userReportData.roleLevelIMTime = 0;
        userReportData.gender = "无";
        userReportData.partyID = "0";
        userReportData.partyName = "无";
        userReportData.partyRoleID = "0";
        userReportData.partyRoleName = "无";
    }


    /// <summary>
    /// sdk回调数据
    /// </summary>
    /// <param name="json"></param>
    public void OnUnityGameSdkCallBack(string json)
    {
        try
        {
            // The raw JSON is logged before it is parsed.
            Debug.Log("----- OnUnityGameSdkCallBack Success:" + json);
            JalsaViaSDKAndroidCallBackMessage jalsaViaSDKCallBackMessage =
                JsonUtility.FromJson<JalsaViaSDKAndroidCallBackMessage>(json);
            // Any exception from parsing or from the handlers, such as a failed Int32.Parse, is
            // caught below and only logged.
            OnAndroidSDKCallBack(jalsaViaSDKCallBackMessage);
        }
        catch (Exception e)
        {
            Debug.LogError("----- OnUnityGameSdkCallBack Exception:" + e.Message);
        }
    }
    /// <summary>
    /// 接受Android和IOS回调
    /// </summary>
    /// <param name="callbackMsg"></param>
    private void OnAndroidSDKCallBack(JalsaViaSDKAndroidCallBackMessage callbackMsg)
    {
        string callbackType = callbackMsg.callbackType;

        switch (callbackType)
        {
            case CALLBACKTYPE_Init:
                // code must be a decimal integer string, otherwise Int32.Parse throws.
                InitPlatformSDKCallBack(System.Int32.Parse(callbackMsg.code), callbackMsg.msg);
                break;
            case CALLBACKTYPE_Login:
                LoginCallBack(System.Int32.Parse(callbackMsg.code), callbackMsg.msg,
                    callbackMsg.arg0, callbackMsg.arg1 == "1");
                break;
            case CALLBACKTYPE_Logout:
                LogoutCallBack(System.Int32.Parse(callbackMsg.code), callbackMsg.msg);
                break;
            case CALLBACKTYPE_Exit:
                ExitCallBack(Int32.Parse(callbackMsg.code));
                break;
            case CALLBACKTYPE_GetUserInfo:
                OnGetUserInfoCallback(callbackMsg.arg0);
                break;
            case CALLBACKTYPE_Pay:
                PayCallBack(Int32.Parse(callbackMsg.code), callbackMsg.msg);
                break;
            case CALLBACKTYPE_AntiAddiction:
                // msg is also parsed as the user status, so it must be numeric here too.
                AntiAddictionCallBack(Int32.Parse(callbackMsg.code), callbackMsg.msg, Int32.Parse(callbackMsg.msg));
                break;
            case CALLBACKTYPE_GetConfigInfo:
                GetConfigInfoCallBack(callbackMsg.arg0);
                break;
            // Unknown types, including IsLogin, Register and UserCenter, are ignored.
            default:
                break;
        }
    }
    /// <summary>
    /// 初始化回调
    /// </summary>
    /// <param name="responseCode"></param>
    /// <param name="responseMessage"></param>
    public void InitPlatformSDKCallBack(int responseCode, string responseMessage)
    {
        if (responseCode == (int)JalsaViaSDKCode.CODE_INIT_SUCCESS)
        {
            IsInitNJSDK = true;

            // Success chains into a game-info request, a login request and hiding the float menu,
            // in that order.
            UnityJavaObject.Call("GetGameInfo");

            Debug.Log("------初始化SDK回调");
            //初始化成功以后去调用一次登录和隐藏浮标,原因是为解决android横竖屏切换问题
            UnityJavaObject.Call(CALLBACKTYPE_Login, false);
            UnityJavaObject.Call("hideFloatMenu");
        }
        else if (responseCode == (int)JalsaViaSDKCode.CODE_INIT_FAIL)
        {
            Debug.LogError("------Init Fail " + responseMessage);
            IsInitNJSDK = false;
            // Each Init failure callback triggers another init, which can produce another Init
            // callback.
            UnityJavaObject.Call("InitSDK"); //初始化失败以后再去调一次初始化
        }
    }
    /// <summary>
    /// 登陆回调
    /// </summary>
    /// <param name="responseCode">Response code.</param>
    /// <param name="responseMessage">Response message.</param>
    public void LoginCallBack(int responseCode, string responseMessage, string sAuthToken, bool bSwitchAccount)
    {
        // Codes other than success or fail are ignored.
        if (responseCode == (int)JalsaViaSDKCode.CODE_LOGIN_SUCCESS)
        {
            OnLoginSucceed(sAuthToken, bSwitchAccount);
        }
        else if (responseCode == (int)JalsaViaSDKCode.CODE_LOGIN_FAIL)
        {
            OnLoginFailed();
        }
    }
    /// <summary>
    /// 登出回调
    /// </summary>
    /// <param name="responseCode">Response code.</param>
    /// <param name="responseMessage">Response message.</param>
    public void LogoutCallBack(int responseCode, string responseMessage)
    {
        // Only the logout code acts; any other code is ignored.
        if (responseCode == (int)JalsaViaSDKCode.CODE_LOGINOUT)
        {
            OnLogout();
        }
    }
    /// <summary>
    /// 支付回调
    /// </summary>
    /// <param name="responseCode">Response code.</param>
    /// <param name="responseMessage">Response message.</param>
    public void PayCallBack(int responseCode, string responseMessage)
    {
        // Fail and verify-fail both go to OnPayFailed, and cancel also ends in the fail callback;
        // wait only logs.
        if (responseCode == (int)JalsaViaSDKCode.CODE_PAY_SUCCESS)
        {
            OnPaySucceed();
        }
        else if (responseCode == (int)JalsaViaSDKCode.CODE_PAY_FAIL ||
            responseCode == (int)JalsaViaSDKCode.LIANYUNSDKCode_PAY_VERIFY_FAIL)
        {
            OnPayFailed(responseMessage);
        }
        else if (responseCode == (int)JalsaViaSDKCode.CODE_PAY_CANCEL)
        {
            OnPayCancel();
        }
        else if (responseCode == (int)JalsaViaSDKCode.CODE_PAY_WAIT)
        {
            OnPayWait();
        }
    }
    /// <summary>
    /// 应用退出回调
    /// </summary>
    /// <param name="responseCode">Status.</param>
    public void ExitCallBack(int responseCode)
    {
        // Only -1 counts as an exit; other codes are ignored.
        if (responseCode == -1)
        {
            OnGameExit();
        }
    }
    /// <summary>
    /// 防沉迷回调
    /// </summary>
    /// <param name="userCurrentStatus">Status.</param>
    public void AntiAddictionCallBack(int responseCode, string responseMessage, int userCurrentStatus)
    {
        if (responseCode == (int)JalsaViaSDKCode.LIANYUNSDKCode_FCM_USER_STATUS_UPATE_SUCCESS)
        {
            OnAntiAddictionSucceed(userCurrentStatus);
        }
        else if (responseCode == (int)JalsaViaSDKCode.LIANYUNSDKCode_FCM_USER_STATUS_UPATE_FAIL)
        {
            OnAntiAddictionFailed();
        }
    }

    public void GetConfigInfoCallBack(string data)
    {
        // data is the callback's arg0, which is itself JSON.
        JalsaViaSDKAndroidConfigInfoMessage configInfo = JsonUtility.FromJson<JalsaViaSDKAndroidConfigInfoMessage>(data);
        OnGetConfigInfo(configInfo);
    }
    /// <summary>
    /// 玩家信息回调
    /// </summary>
    public void OnGetUserInfoCallback(string data)
    {
        JalsaViaSDKAndroidUserInfoMessage userInfo = JsonUtility.FromJson<JalsaViaSDKAndroidUserInfoMessage>(data);
        OnGetUserInfo(userInfo);
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    private void OnPaySucceed()
    {
        Debug.Log("------支付成功");
        // The callbacks stay set after firing, so a later pay result calls the same delegates
        // again.
        if (successCallback != null)
        {
            successCallback();
        }
    }
    /// <summary>
    /// 支付失败
    /// </summary>
    private void OnPayFailed(string message)
    {
        Debug.Log("------支付失败 message:" + message);
        if (failCallback != null)
        {
            failCallback();
        }
    }
    /// <summary>
    /// 支付取消
    /// </summary>
    private void OnPayCancel()
    {
        Debug.Log("------支付取消");
        if (failCallback != null)
        {
            failCallback();
        }
    }
    /// <summary>
    /// 支付等待
    /// </summary>
    private void OnPayWait()
    {
        // Neither callback fires, so the caller keeps waiting for a later result.
        Debug.Log("------支付等待");
    }
    /// <summary>
    /// 应用退出
    /// </summary>
    private void OnGameExit()
    {
        Debug.Log("------应用退出");
        // Sends a quit-type report, using the enum value as the data type.
        SendUserDataReport(((int)JalsaViaSDKCode.JalsaViaSDKCode_GIRLINFO_TYPE_QUIT).ToString());
    }
    /// <summary>
    /// 登出
    /// </summary>
    private void OnLogout()
    {
        Debug.Log("登出");
        Debug.Log("------登出");
        // Marks the user as logged out, hides the float menu and runs the shared logout flow in
        // the base class.
        IsLoginNJSDK = false;
        IsLoginOutNJSDK = true;
        UnityJavaObject.Call("hideFloatMenu");
        LogoutGame();
    }
    /// <summary>
    /// 登录失败
    /// </summary>
    private void OnLoginFailed()
    {
        Debug.Log("------登陆失败");
        IsLoginNJSDK = false;
        // Immediately asks the SDK to log in again.
        UnityJavaObject.Call(CALLBACKTYPE_Login, false);
    }
    /// <summary>
    /// 登陆成功，获取UID
    /// </summary>
    /// <param name="authToken">Auth token.</param>
    /// <param name="switchAccount">If set to <c>true</c> b switch account.</param>
    private void OnLoginSucceed(string authToken, bool switchAccount)
    {
        IsLoginNJSDK = true;
        // Token is set before user info is requested, so it is already available when
        // OnGetUserInfo runs.
        Token = authToken;
        UnityJavaObject.CallStatic(CALLBACKTYPE_GetUserInfo);
    }
    /// <summary>
    /// 防沉迷成功
    /// </summary>
    /// <param name="userCurrentStatus"></param>
    private void OnAntiAddictionSucceed(int userCurrentStatus)
    {
        // Casts the status to the code enum only for the log text.
        Debug.Log("------身份认证查询成功 " + (JalsaViaSDKCode)userCurrentStatus);
    }
    /// <summary>
    /// 防沉迷结果查询失败
    /// </summary>
    private void OnAntiAddictionFailed()
    {
        Debug.Log("------身份认证查询失败");
    }

    /// <summary>
    /// 上传玩家数据
    /// </summary>
    /// <param name="dataType"></param>
    private void SendUserDataReport(string dataType)
    {
        // IsJalsaViaSDKLogin returns true, so the report is always sent.
        if (IsJalsaViaSDKLogin())
        {
            // Sixteen arguments in a fixed order, with numbers converted by ToString.
            UnityJavaObject.Call("reportGameRoleInfoApi",
                dataType,
                userReportData.roleID,
                userReportData.roleName,
                userReportData.roleLevel.ToString(),
                userReportData.serverID,
                userReportData.serverName,
                userReportData.roleCTime.ToString(),
                userReportData.professionID.ToString(),
                userReportData.profession,
                userReportData.power.ToString(),
                userReportData.moneyNum.ToString(),
                userReportData.vip.ToString(),
                userReportData.roleLevelIMTime.ToString(),
                userReportData.gender,
                userReportData.partyID,
                userReportData.partyName);
        }
    }
    /// <summary>
    ///sdk回调玩家信息
    /// </summary>
    /// <param name="info"></param>
    private void OnGetUserInfo(JalsaViaSDKAndroidUserInfoMessage info)
    {
        Debug.Log("------玩家UID：" + info.Uid);
        SDKUid = info.Uid;
        // The Uid is copied into the account info only if the service, its loader and the account
        // info all exist. It is saved only when the loader is an AccInfoLoadService.
        if (Contexts.Start.startAccInfoService != null && Contexts.Start.startAccInfoService.accInfoLoad != null)
        {
            Start.Data.AccInfo accInfo = Contexts.Start.startAccInfoService.accInfoLoad.GetAccInfo();
            if (accInfo != null)
            {
                accInfo.Guid = SDKUid;
                Start.AccInfoLoadService accInfoLoadService = Contexts.Start.startAccInfoService.accInfoLoad as Start.AccInfoLoadService;
                if (accInfoLoadService != null)
                {
                    accInfoLoadService.SaveAccInfo2();
                }
                Debug.Log("------保存sdk -- UID：" + info.Uid);
            }
        }
        // The base hook is called whether or not the account info was updated.
        JalsaViaSDKBase.OnGetUserInfoBase();
    }
    /// <summary>
    /// 获取配置信息回调
    /// </summary>
    private void OnGetConfigInfo(JalsaViaSDKAndroidConfigInfoMessage info)
    {
        // Copies the SDK config into the base fields, replacing their defaults.
        PubKey = info.Pubkey;
        channel = info.ChannelId;
        subchannel = info.Acid;
        Mid = info.DevicedId;
        Debug.Log("------获取的唯一值" + Mid);
    }
    /// <summary>
    /// 是否进行了JalsaVia登录
    /// </summary>
    /// <returns></returns>
    public bool IsJalsaViaSDKLogin()
    {
        // Always true, so SendUserDataReport never skips.
        return true;
    }
    #endregion
}
