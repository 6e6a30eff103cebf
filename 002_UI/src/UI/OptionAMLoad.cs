/*
 * Runs account-load sign-in. Start hides the Apple button and immediately starts the NJSDK login
 * with a pending flag. Google callbacks only set fields, and Update turns them into a Load call or
 * an error message box. Update clears each flag so it acts once per event. Every login button
 * opens the same "accountManage/load" loading UI first, while Apple and Facebook callbacks call
 * Load directly.
 */
using Entitas;
using FF;
using FF.GameLog.LogData;
using FF.GameLog.LogData.account;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 계정 로드하기 화면
    /// </summary>
    public partial class OptionAMLoad : T2MenuUI
    {
        public Button                           buttonApple;

        private string _googleIDToken;
        private string _googleLoginErrorMsg;
        private bool _googleLoginSuccess;
        private bool _googleLoginFailed;

        private bool _njSDKLoginSuccess;

        // Start is called before the first frame update
        protected override void Start()
        {
            base.Start();

            buttonApple.gameObject.SetActive(false);

            OnAutoClickNJSDKLogin();
        }

        void Update()
        {
            // The flag is cleared right after Load, so a token stored once triggers exactly one
            // load.
            if (_googleLoginSuccess)
            {
                Load("GG", _googleIDToken);
                _googleLoginSuccess = false;
            }

            if (_googleLoginFailed)
            {
                // Failure closes the loading UI here because no Load call follows on this path.
                FF.UIOpener.CloseLoadingUI("accountManage/load");
                Debug.Log($"OptionAMLoad google login failed with reason: {_googleLoginErrorMsg}");
                _googleLoginFailed = false;
                var errorMsg = Contexts.Meta.TextService.Get("AM_MSG_CONNECT_FAILED");
                // A "Canceled" reason selects the second message text, and any other reason keeps
                // the generic failure text.
                if (_googleLoginErrorMsg == "Canceled")
                {
                    errorMsg = Contexts.Meta.TextService.Get("AM_MSG_CONNECT_FAILED_2");
                }
                FF.UIOpener.OpenMessageBox(errorMsg, MsgPopup.ButtonFlag.OK);
            }
            
            // The NJSDK flag stays set across frames until the SDK reports it is logged in. Only
            // then does Load run once with the "GG" type.
            if (_njSDKLoginSuccess && JalsaViaSDKBase.Instance.IsLoginNJSDK)
            {
                Load("GG", _googleIDToken);
                _njSDKLoginSuccess = false;
            }
        }
        
        public void OnAutoClickNJSDKLogin()
        {
            Debug.Log("--------- OnAutoClickNJSDKLogin ---------");
            FF.UIOpener.OpenLoadingUI("accountManage/load");
            Debug.Log("Load: OnClickGoogleButton");
            JalsaViaSDKBase.Instance.LoginNJSDK();
            // The flag is set right after the login starts, and Update checks it against
            // IsLoginNJSDK each frame instead of waiting for a callback.
            _njSDKLoginSuccess = true;
        }

        public void OnClickGoogleButton()
        {
            FF.UIOpener.OpenLoadingUI("accountManage/load");
            Debug.Log("Load: OnClickGoogleButton");
            Controllers.SDKHelper.Instance.GoogleLogin(
                idToken =>
                {
                    Debug.Log("Load: GoogleLogin");
                    _googleLoginSuccess = true;
                    _googleIDToken = idToken;
                },
                errorMsg =>
                {
                    _googleLoginFailed = true;
                    _googleLoginErrorMsg = errorMsg;
                });
        }

        public void OnClickAppleButton()
        {
            FF.UIOpener.OpenLoadingUI("accountManage/load");
            Controllers.SDKHelper.Instance.AppleLogin(ConnectApple);
        }

        private void ConnectApple(string idToken)
        {
            Load("AP", idToken);
        }

        public void OnClickFacebookButton()
        {
            FF.UIOpener.OpenLoadingUI("accountManage/load");
            Controllers.SDKHelper.Instance.FacebookLogin(ConnectFacebook);
        }

        private void ConnectFacebook(string idToken)
        {
            Load("FB", idToken);
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }
    }
}
