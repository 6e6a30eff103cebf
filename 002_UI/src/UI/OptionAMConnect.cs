using Entitas;
using FF;
using FF.GameLog.LogData;
using FF.GameLog.LogData.account;
using FF.Res;
using Start.Data;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 계정 연동하기 화면
    /// </summary>
    public partial class OptionAMConnect : T2MenuUI
    {
        public Button                           buttonGoogle;
        public Button                           buttonApple;
        public Button                           buttonFacebook;
        public Button                           buttonGoogleLogout;
        public Button                           buttonAppleLogout;
        public Button                           buttonFacebookLogout;

        private string _googleIDToken;
        private string _googleLoginErrorMsg;
        private bool _googleLoginSuccess;
        private bool _googleLoginFailed;

        private bool _njSDKLoginSuccess;

        protected override void Start()
        {
            base.Start();
            InitButton();
        }

        private void InitButton()
        {
            ShowButton(GameEnums.ConnType.GG, buttonGoogle, buttonGoogleLogout);
#if UNITY_ANDROID || UNITY_EDITOR
            ShowButton(GameEnums.ConnType.FB, buttonFacebook, buttonFacebookLogout);
            buttonApple.gameObject.SetActive(false);                                  // 애플 로그인이 없어서 닫는다
            buttonAppleLogout.gameObject.SetActive(false);
#elif UNITY_IOS
            ShowButton(GameEnums.ConnType.FB, buttonFacebook, buttonFacebookLogout);
            ShowButton(GameEnums.ConnType.AP, buttonApple, buttonAppleLogout);
#endif

        }

        private void ShowButton(GameEnums.ConnType connType, Button btnLogIn, Button btnLogOut)
        {
            var conn = Contexts.Start.GetAccountConnect(connType.ToString()).startAccConnect;
            bool isValidId = !string.IsNullOrEmpty(conn.connID);
            bool isLoggedIn = Controllers.SDKHelper.Instance.IsLoggedIn(connType);

            if (isValidId && isLoggedIn)
            {
                btnLogIn.gameObject.SetActive(false);
                btnLogOut.gameObject.SetActive(true);
            }
            else
            {
                btnLogIn.gameObject.SetActive(true);
                btnLogOut.gameObject.SetActive(false);
            }
        }

        void Update()
        {
            if (_googleLoginSuccess)
            {
                Connect("GG", _googleIDToken);
                _googleLoginSuccess = false;
            }

            if (_googleLoginFailed)
            {
                FF.UIOpener.CloseLoadingUI("accountManage/connect");
                Debug.Log($"OptionAMConnect google login failed with reason: {_googleLoginErrorMsg}");
                _googleLoginFailed = false;
                var errorMsg = Contexts.Meta.TextService.Get("AM_MSG_CONNECT_FAILED");
                if (_googleLoginErrorMsg == "Canceled")
                {
                    errorMsg = Contexts.Meta.TextService.Get("AM_MSG_CONNECT_FAILED_2");
                }
                FF.UIOpener.OpenMessageBox(errorMsg, MsgPopup.ButtonFlag.OK);
            }

            if (_njSDKLoginSuccess && JalsaViaSDKBase.Instance.IsLoginNJSDK)
            {
                Connect("GG", _googleIDToken);
                _njSDKLoginSuccess = false;
            }
        }

        public void OnAutoClickNJSDKLogin()
        {
            Debug.Log("--------- OnAutoClickNJSDKLogin ---------");
            FF.UIOpener.OpenLoadingUI("accountManage/connect");
            JalsaViaSDKBase.Instance.LoginNJSDK();
        }

        public void OnClickGoogleButton()
        {
            FF.UIOpener.OpenLoadingUI("accountManage/connect");
            Controllers.SDKHelper.Instance.GoogleLogin(
                idToken =>
                {
                    _googleLoginSuccess = true;
                    _googleIDToken = idToken;
                },
                errorMsg =>
                {
                    _googleLoginFailed = true;
                    _googleLoginErrorMsg = errorMsg;
                });
        }

        public void OnClickGoogleLogOut()
        {
            FakeDisconnectAccount(GameEnums.ConnType.GG);
        }

        public void OnClickAppleButton()
        {
            FF.UIOpener.OpenLoadingUI("accountManage/connect");
            Controllers.SDKHelper.Instance.AppleLogin(ConnectApple);
        }

        public void OnClickAppleLogout()
        {
            FakeDisconnectAccount(GameEnums.ConnType.AP);
        }

        private void ConnectApple(string idToken)
        {
            Connect("AP", idToken);
        }

        public void OnClickFacebookButton()
        {
            FF.UIOpener.OpenLoadingUI("accountManage/connect");
            Controllers.SDKHelper.Instance.FacebookLogin(ConnectFacebook);
        }

        public void OnClickFacebookLogout()
        {
            FakeDisconnectAccount(GameEnums.ConnType.FB);
        }

        private void ConnectFacebook(string idToken)
        {
            Connect("FB", idToken);
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        private void FakeDisconnectAccount(GameEnums.ConnType connType)
        {
            var menuUI = Contexts.Meta.AssetService.LoadAssetPrefab("ui_optionmenu", "OptionAccountLogoutPopup");
        }

        private void LogoutComplete()
        {
            FF.UIOpener.OpenMessageBox(Contexts.Meta.TextService.Get("Btn_Account_01_Text_02"), MsgPopup.ButtonFlag.OK);
            InitButton();
        }
    }
}
