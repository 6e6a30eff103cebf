/*
 * Account options screen: it shows the user ID, server ID, stage, nickname, level, language,
 * account power, greeting and portrait icon, and holds the volume sliders, the sleep and push
 * toggles and the buttons that open sub-menus. Start registers the nickname and portrait listeners
 * and fills every text once. OnEnable and OnDisable add and remove the level listener and rebuild
 * or return the pooled account icon, while OnDestroy removes the other two listeners. Push
 * settings go to the server, and their toggles are redrawn from the agrees stored from its reply;
 * volume and sleep settings live in PlayerPrefs, which are saved when the menu closes.
 */
using System;
using UI.Asset;
using FF.GameLog.LogData.Util;
using FF.Res;
using Sound;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

using Utilities;
using FENVOLIA.Backend;
using GameEnums;
using FF.GameOpera.JsonObject;

namespace UI
{
    /// <summary>
    /// 계정 옵션 UI
    /// <remarks>
    /// 월드 UI 엔티티의 계정 레벨(account.Level) 컴포넌트를 리스닝합니다.
    /// </remarks>
    /// </summary>
    public class OptionMenu : T1MenuUI, IWorldHeroGrowthAnyUILevelListener, IWorldUserAnyNickNameListener, IWorldUserAnyPortraitListener
    {
        public Slider BGMVolumeSlider;
        public Slider SFXVolumeSlider;
        public Text NickNameText;
        public Text LanguageText;
        public Text UserIDText;
        public Text UserServerIDText;
        public Text UserStageText;
        public Text LevelText;
        public Text AccountPowerText;
        public Text GreetingText;
        public Animator NeverSleepToggleAnimator;
        public Animator pushToggleAnim;
        public Animator nightPushToggleAnim;
        public BaseButton CloseButton;
        public GameObject TUTO_ACCOUNT_LEVEL_UP_HelpText;
        public GameObject AccountButtonPanel;
        public GameObject LanguageButtonPanel;
        public GameObject CommunityButtonPanel;
        public GameObject CustomerButtonPanel;
        public GameObject AccountIconSlot;
        // 계정 레벨 UI 객체
        private ObjectFromSPA _accountIcon;
        
        public InputField ECodeField;
        /// <summary>
        /// Last text read from ECodeField, cut to the length limit.
        /// </summary>
        private string _GetCodeStr;

        protected override void Start()
        {
            base.Start();
            Contexts.World.worldListenerUIEntity.AddWorldUserAnyNickNameListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldUserAnyPortraitListener(this);

            // SetValueWithoutNotify loads the current volumes without firing the slider handlers,
            // so opening the menu writes nothing to PlayerPrefs.
            this.BGMVolumeSlider.SetValueWithoutNotify(BGMPlayer.Instance.GetVolume());
            this.SFXVolumeSlider.SetValueWithoutNotify(Controllers.AudioController.GetSFXVolume());
            
            this.UpdateUserIDText();
            this.UpdateUserServerIDText();
            this.UpdateUserStageText();
            this.UpdateNickNameText();
            this.UpdateLevelText();
            this.UpdateLanguageText();
            this.UpdateAccountPower();
            this.UpdateTakeRewardButtonState();

            UpdateGreetingText();
            UpdateAccountIcon();

            AccountButtonPanel.SetActive(IsAccountButtonPanelActive());
            LanguageButtonPanel.SetActive(IsLanguageButtonPanelActive());
            CommunityButtonPanel.SetActive(IsCommunityButtonPanelActive());
            CustomerButtonPanel.SetActive(IsCustomerButtonPanelActive());
            
            // On close the account icon is returned to the pool and PlayerPrefs is flushed, which
            // writes the volume and sleep values changed here to disk.
            CloseEvent += (sender, args) =>
            {
                this.ClearAccountIcon();
                PlayerPrefs.Save();
            };
        }
        
        /// <summary>
        /// All four panel checks hide their panel when the "tordenix" publish flag is set.
        /// </summary>
        bool IsAccountButtonPanelActive()
        {
            var g = true;
            if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
            {
                g = false;
            }
            return g;
        }
        
        bool IsCustomerButtonPanelActive()
        {
            var g = true;
            if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
            {
                g = false;
            }
           return g;
        }
        
        bool IsCommunityButtonPanelActive()
        {
            var g = true;
            if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
            {
                g = false;
            }
            return g;
        }
        
         bool IsLanguageButtonPanelActive()
        {
            var g = true;
            if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
            {
                g = false;
            }
            return g;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // 계정 레벨 UI 반환
            SPAPool.Return(ref _accountIcon);
            
            // The nickname and portrait listeners stay from Start until destruction, unlike the
            // level listener, which follows enable and disable.
            Contexts.World.worldListenerUIEntity.RemoveWorldUserAnyNickNameListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldUserAnyPortraitListener(this);
            
        }

        /// <summary>
        /// Unity runs OnEnable before Start, so on the first show UpdateAccountIcon runs twice and
        /// the call in Start replaces the icon made here.
        /// </summary>
        protected void OnEnable()
        {
            // 월드 UI 엔티티의 계정 레벨(account.Level) 컴포넌트를 리스닝합니다.
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener(this);
            
            // 계정 레벨 UI 새로고침
            UpdateAccountIcon();
            // Both toggles are redrawn from the stored values each time the menu is shown.
            UpdateNeverSleepToggle();
            UpdatePushToggle();
        }

        protected void OnDisable()
        {
            // 계정 레벨 리스너 제거
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyUILevelListener(this);
            
            // 계정 레벨 UI 정리
            ClearAccountIcon();
        }

        public void OnValueChangedBGMVolumeSlider(float value)
        {
            BGMPlayer.Instance.SetVolume(value);
            // Stored under "ff.bgm.volume"; it reaches disk when PlayerPrefs.Save runs on close.
            PlayerPrefs.SetFloat("ff.bgm.volume", value);
        }

        public void OnValueChangedSFXVolumeSlider(float value)
        {
            Controllers.AudioController.SetSFXVolume(value);
            // Same as the music slider, but under "ff.sfx.volume".
            PlayerPrefs.SetFloat("ff.sfx.volume", value);
        }
        
        public void OnClickAccountManageButton()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionAccountManage");
        }
        
        public void OnClickLanguageButton()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionLanguage");
        }


        public void OnClickOpenOptionCommunityButton()
        {
            // The community menu needs its Init to decide whether the cafe button shows.
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionCommunity", (go) =>
            {
                go.GetComponent<OptionCommunity>().Init();
            });
        }

        public void OnClickServiceAgreeButton()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionServiceAgree");
        }

        public void OnClickOpenOptionVIPButton()
        {
            FF.UIOpener.OpenMenuUI("ui_market", "BlessingBenefitPopup", (go) =>
            {
            });
        }

        public void OnClickCSButton()
        {
            Application.OpenURL(Contexts.Meta.TextService.GetText("URL_SERVICE_CENTER"));
        }


        /// <summary>
        /// 닉네임 변경 UI 열기
        /// </summary>
        public void OnClickNicknamePanel()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionChangeNickname", (go) =>
            {
                go.GetComponent<OptionChangeNickname>().Init(Contexts.World.GetUserSelfNickname());
            });
        }

        private string EscapeURL(string URL)
        {
            // UnityWebRequest.EscapeURL turns spaces into "+", which is then replaced with "%20",
            // so "a b" becomes "a%20b".
            return UnityWebRequest.EscapeURL(URL).Replace("+", "%20");
        }

        public void OnClickNeverSleepToggle()
        {
            // A missing key reads as 1, so keeping the screen awake is the default until the
            // toggle is first used.
            var enabled = PlayerPrefs.GetInt("ff.neversleep.on", 1) == 1;
            enabled = !enabled;
            PlayerPrefs.SetInt("ff.neversleep.on", enabled ? 1 : 0);
            this.UpdateNeverSleepToggle();
            // The new flag takes effect at once: NeverSleep keeps the screen on, and SystemSetting
            // hands the timeout back to the device.
            if (enabled)
            { 
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
            }
            else
            {
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
        }

        public void UpdateNeverSleepToggle()
        {
            var enabled = PlayerPrefs.GetInt("ff.neversleep.on", 1) == 1;
            this.NeverSleepToggleAnimator.SetBool("Selected", enabled);
        }  

        /// <summary>
        /// 푸시 알림 옵션 토글 클릭 시 처리
        /// </summary>
        public void OnClickPushToggle()
        {
            // The requested value is the inverse of the stored agree; the toggle is redrawn only
            // when the server replies.
            var enabled = Contexts.Start.startAccountAgrees.Agrees.push;
            this.SetPush(!enabled);
        }

        /// <summary>
        /// 야간 푸시 알림 옵션 토글 클릭 시 처리
        /// </summary>
        public void OnClickNightPushToggle()
        {
            var enabled = Contexts.Start.startAccountAgrees.Agrees.pushnight;
            this.SetPushNight(!enabled);
        }

        /// <summary>
        /// 푸시 알림 설정
        /// </summary>
        /// <param name="push">푸시 알림 여부</param>
        private void SetPush(bool push)
        {
            // A loading UI keyed "account/setAgree" covers the request and is closed with the same
            // key in the reply handler.
            FF.UIOpener.OpenLoadingUI("account/setAgree");
            Contexts.World.CallSetAgree("push", push, (AccountSetAgree res) =>
            {
                // The stored agrees are replaced with the reply, and the toast is picked from the
                // reply's value, so the screen shows what the server returned rather than what was
                // requested.
                Contexts.Start.ReplaceStartAccountAgrees(res.newAgrees);
                FF.UIOpener.CloseLoadingUI("account/setAgree");
                var timeStr = TimeUtil.GetTimeForAgreeToast;
                if (res.newAgrees.push)
                {
                    FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_08", timeStr));
                }
                else
                {
                    FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_09", timeStr));
                }
                this.SetPushTopic(res.newAgrees);
                this.UpdatePushToggle();
            });
        }

        /// <summary>
        /// 야간 푸시 알림 설정
        /// </summary>
        /// <param name="pushNight">야간 푸시 알림 여부</param>
        private void SetPushNight(bool pushNight)
        {
            FF.UIOpener.OpenLoadingUI("account/setAgree");
            // Mirrors SetPush with the "pushnight" key and texts 10 and 11; here the loading UI is
            // closed before the agrees are replaced.
            Contexts.World.CallSetAgree("pushnight", pushNight, (AccountSetAgree res) =>
            {
                FF.UIOpener.CloseLoadingUI("account/setAgree");
                Contexts.Start.ReplaceStartAccountAgrees(res.newAgrees);
                var timeStr = TimeUtil.GetTimeForAgreeToast;
                if (res.newAgrees.pushnight)
                {
                    FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_10", timeStr));
                }
                else
                {
                    FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("PopUp_Agree_Text_11", timeStr));
                }
                this.SetPushTopic(res.newAgrees);
                this.UpdatePushToggle();
            });
        }

        private void SetPushTopic(AccountAccess.Account.Agrees agrees)
        {

        }

        /// <summary>
        /// 푸시 알림 옵션 토글 UI 갱신
        /// </summary>
        private void UpdatePushToggle()
        {
            // Both animators read the stored agrees, so they match the last server reply only
            // after ReplaceStartAccountAgrees has run.
            this.pushToggleAnim.SetBool("Selected", Contexts.Start.startAccountAgrees.Agrees.push);
            this.nightPushToggleAnim.SetBool("Selected", Contexts.Start.startAccountAgrees.Agrees.pushnight);
        }

        /// OnButtonClose
        public override void OnAndroidBackButton()
        {
            this.Close();
        }

        #region >> 영웅, 성장

        /// <summary>
        /// Level changes reach this handler only while the menu is enabled, since the listener is
        /// added in OnEnable and removed in OnDisable.
        /// </summary>
        public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
        {
            this.UpdateTakeRewardButtonState();
        }

        private void UpdateTakeRewardButtonState()
        {
            return;
        }

        #endregion << 영웅, 성장
        #region >> 유저, 닉네임

        private void UpdateNickNameText()
        {
            this.NickNameText.text = Contexts.World.GetUserSelfNickname();
        }

        #endregion << 유저, 닉네임
        #region >> 유저

        private void UpdateLevelText()
        {
            // The level number from worldHeroGrowthLevel is filled into the "LEVEL" text.
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", Contexts.World.worldHeroGrowthLevel.Value);
        }

        private void UpdateLanguageText()
        {
            // Shows the localized name of the configured language through LangCodeConvert.
            LanguageText.text = Contexts.Meta.TextService.Get(LangCodeConvert.ToTextID(Contexts.Meta.LocalConfigService.GetLanguage()));
        }

        private void UpdateAccountPower()
        {
            this.AccountPowerText.text = Contexts.World.worldAccountPower.Value.FormattedStr();
        }

        #endregion << 유저
        #region >> 정보

        private void UpdateUserIDText()
        {
            var self = Contexts.World.GetUserSelf();
            // The shown ID is also what CopyToClipboardUserId copies.
            this.UserIDText.text = self.worldUserAccountInfo.AccountID;
        }

        private void UpdateUserServerIDText()
        {
            var self = Contexts.World.GetUserSelf();
            this.UserServerIDText.text = self.worldUserAccountInfo.ServerID;
        }

        private void UpdateUserStageText()
        {

            var zone = Contexts.World.worldMainDungeonZone.Zone;
            var zoneConfig = Contexts.GameData.Get<GameData.JsonObject.FieldZoneV2>(zone);
            // AreaNo is shown as is and order plus one, so AreaNo 3 with order 0 gives "3-1".
            UserStageText.text = String.Format("{0}-{1}", zoneConfig.AreaNo, zoneConfig.order + 1);
        }

        #endregion << 정보

        public void OnWorldUserAnyNickName(WorldEntity entity, string value)
        {
            this.UpdateNickNameText();
        }

        /// <summary>
        /// 인사말 변경 UI 열기
        /// </summary>
        public void OnClickGreetingPanel()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "SalutationChangePopup", (go) =>
            {
                var ui = go.GetComponent<ChangeGreetingPopup>();
                EventHandler<CloseEventArgs> onClose = null;
                // onClose is declared as null first so the lambda can refer to itself and
                // unsubscribe; it runs once per opened popup and then rereads the greeting.
                onClose = (sender, args) =>
                {
                    ui.CloseEvent -= onClose;
                    
                    this.UpdateGreetingText();
                };
                ui.CloseEvent += onClose;
            });
        }

        public void OnClickAccountIcon()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "AccountIconPopup", (go) =>
            {
                go.GetComponent<ChangeAccountIconPopup>().Init();
            });
        }

        private void UpdateGreetingText()
        {
            var self = Contexts.World.GetUserSelf();
            var userGreeting = self.worldUserGreeting.Value;
            // A null or empty greeting shows the "STATUS_MSG_DEFAULT" text instead.
            this.GreetingText.text = string.IsNullOrEmpty(userGreeting)
                ? Contexts.Meta.TextService.Get("STATUS_MSG_DEFAULT")
                : userGreeting;
        }

        /// <summary>
        /// 계정 레벨 UI 리프레시
        /// </summary>
        private void UpdateAccountIcon()
        {
            // The previous icon is returned first, so the slot holds one icon even though this
            // runs from OnEnable, Start and portrait changes.
            this.ClearAccountIcon();

            // 계정 레벨 UI 생성
            this._accountIcon = SPAPool.GetUI("ui_icon", "AccountIcon", this.AccountIconSlot.transform);
            AccountIcon ui = this._accountIcon.GetComponent<AccountIcon>();
            this._accountIcon.gameObject.SetActive(true);

            var self = Contexts.World.GetUserSelf();
            ui.Init(self.worldUserPortrait.Value);
            // The touch panel of the icon shown here is switched off.
            ui.TouchPanel.SetActive(false);   
        }

        /// <summary>
        /// 계정 레벨 UI 정리
        /// </summary>
        private void ClearAccountIcon()
        {
            // Returns early when no icon is held, so both the close event and OnDisable can call
            // it.
            if (this._accountIcon == null)
            {
                return;
            }

            this._accountIcon.GetComponent<AccountIcon>().CleanUp();
            SPAPool.Return(ref this._accountIcon);
        }

        // 횃불 아이콘 변경 시 호출
        public void OnWorldUserAnyPortrait(WorldEntity entity, string value)
        {
            this.UpdateAccountIcon();
        }

        // 게임 이용 정지 확인 UI 오픈 핸들러
        public void OnClickStopAccount()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "AccountStopPopup");
        }

        // 사용자 아이디 복사
        public void CopyToClipboardUserId()
        {
            // Copies whatever the ID text shows, then confirms with a toast.
            GUIUtility.systemCopyBuffer = UserIDText.text;
            FF.UIOpener.OpenToastMessage("TOAST_MSG_ID_COPYSUCCESS");
        }

        
        public void OnClickChangeServer()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionServerChange", (go) =>
            {
                // The server change menu needs its Init after opening.
                go.GetComponent<OptionServerChange>().Init();
            });
        }
        
        public void OnClickChangeChattingServer()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionChattingServerChange", (go) =>
            {
                // The chat server menu builds its lists only in Init, so it is called on every
                // open.
                go.GetComponent<OptionChattingServerChange>().Init();
            });
        }
        
        public void OnValuChangedCodeInputField()
        {
            var t = ECodeField.text;            

            // The limit comes from the "ACCOUNT_GREETING_MAX_LENGTH" constant; with a limit of 20,
            // a 25 character entry keeps its first 20 characters and they are written back into
            // the field.
            var lengthLimit = Contexts.GetConstant<int>("ACCOUNT_GREETING_MAX_LENGTH");

            if (t.Length > lengthLimit)
            {
                _GetCodeStr = t.Substring(0, Math.Min(t.Length, lengthLimit));
                ECodeField.text = _GetCodeStr;
            }
            else
            {
                _GetCodeStr = t;
            }
        }

        void Update()
        {
            // Runs every frame, hiding the placeholder while the field has focus and showing it
            // otherwise.
            ECodeField.placeholder.gameObject.SetActive(!ECodeField.isFocused);
        }

        public void OnClickLoginout()
        {
            // Hands login and logout to LoginoutNJSDK on the shared instance.
            JalsaViaSDKBase.Instance.LoginoutNJSDK();
        }
    }
}
