using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using FF.Res;
using GameEnums;
using GameData.JsonObject;
using Utilities;
using FF;
using ButtonComponents;
using UI.ButtonComponents;
using UnityEngine.Events;
using UI.Icons;

namespace UI {
    /// <summary>
    /// Popup showing another player's profile, keyed by _plGaUID, with a friend-request or unfriend
    /// button that depends on the current friend connection state.
    /// </summary>
    public class UserInfoPopup : T2MenuUI, IWorldSocialPlayerInfoListener, IWorldFriendFriendListener {
        private string _plGaUID;

        public RequestFriendProcedure _requestFriendProcedure = new RequestFriendProcedure();

        [SerializeField] public Transform AccountIconBase;
        private Icon _accountIcon;
        public Text NicknameText;
        public Text AccountLevelText;
        public Text AccountPowerText;

        public GameObject UnfriendButtonPanel;
        public GameObject RequestFriendButtonPanel;
        public DarkableButton RequestFriendButton;
        public Text RequestFriendButtonText;
        public Text FieldProgressText;
        public Text GreetingMessageText;
        public Text LanguageText;
        public Text AccountIDText;

        public event EventHandler RequestSuccessEvent;
        public event EventHandler UnfriendSuccessEvent;

        /// <summary>
        /// Fills every text and the portrait from the social entity, subscribes to friend and
        /// social updates, then picks which button panel to show from the friend connection state.
        /// </summary>
        public void Init(string plGaUID) {
            _plGaUID = plGaUID;

            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
            UpdateGreetingMessageText();
            UpdateLanguageText();
            UpdateAccountIDText();


            var friendEntity = GetFriendEntity(_plGaUID);
            if (friendEntity != null) {
                friendEntity.AddWorldFriendFriendListener(this);
            }
            var socialEntity = GetSocialUserEntity(_plGaUID);
            if (socialEntity != null) {
                socialEntity.AddWorldSocialPlayerInfoListener(this);
            }

            // The friend entity is used here without the null check above, so Init expects a
            // friend entity to exist for this player id.
            if (friendEntity.GetFriendConnState() == FriendConnState.Connected) {
                UnfriendButtonPanel.SetActive(true);
                RequestFriendButtonPanel.SetActive(false);
                return;
            } else {
                // States ordered below FCS_REQUEST mean no pending request in either direction, so
                // the apply button is shown in its normal state.
                if (friendEntity.GetFriendConnState() < FriendConnState.FCS_REQUEST) {
                    UnfriendButtonPanel.SetActive(false);
                    RequestFriendButtonPanel.SetActive(true);

                    RequestFriendButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
                    RequestFriendButtonText.text = Contexts.Meta.TextService.Get("BTN_FRIEND_APPLY");
                    return;
                } else {
                    // A request this user already sent is either FCS_REQUEST with this user as
                    // party 1 or FCS_RESPONSE with this user as party 2; the button then stays
                    // visible but dark, with the "already applied" text.
                    if ((friendEntity.GetFriendConnState() == FriendConnState.FCS_REQUEST && friendEntity.GetFriendPlGaUIDNoOfMe() == 1) ||
                        (friendEntity.GetFriendConnState() == FriendConnState.FCS_RESPONSE && friendEntity.GetFriendPlGaUIDNoOfMe() == 2))
                    {
                        UnfriendButtonPanel.SetActive(false);
                        RequestFriendButtonPanel.SetActive(true);

                        RequestFriendButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark);
                        RequestFriendButtonText.text = Contexts.Meta.TextService.Get("BTN_FRIEND_ADD_APPLY_ALREADY");
                        return;
                    }
                }
                // Any other pending state, such as an incoming request, hides both panels.
                UnfriendButtonPanel.SetActive(false);
                RequestFriendButtonPanel.SetActive(false);
            }
        }
        /// <summary>
        /// Same profile fill as Init, with both button panels hidden, and without subscribing to
        /// any listener.
        /// </summary>
        public void UserInfoPopupAllButtonDeactive(string plGaUID) {
            _plGaUID = plGaUID;

            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
            UpdateGreetingMessageText();
            UpdateLanguageText();
            UpdateAccountIDText();

            UnfriendButtonPanel.SetActive(false);
            RequestFriendButtonPanel.SetActive(false);
        }
        private void UpdateGreetingMessageText()
        {        
            var socialEntity = GetSocialUserEntity(_plGaUID);
            GreetingMessageText.text = socialEntity.SocialGreeting;
        }

        private void UpdateLanguageText()
        {            
            var socialEntity = GetSocialUserEntity(_plGaUID);
            LanguageText.text = socialEntity.SocialLangCodeText;
        }
        private void UpdateAccountIDText()
        {
            var socialEntity = GetSocialUserEntity(_plGaUID);
            AccountIDText.text = socialEntity.worldSocialPlayerInfo.Value.accountID;
        }
        /// <summary>
        /// Listeners are removed only when the entity still exists and still has the listener
        /// component, so destroying the popup after the entity is gone does nothing here.
        /// </summary>
        protected override void OnDestroy() {
            base.OnDestroy();
                        
            WorldEntity plFriend = GetFriendEntity(_plGaUID);
            if (plFriend != null && plFriend.hasWorldFriendFriendListener) {
                plFriend.RemoveWorldFriendFriendListener(this);
            }
            
            WorldEntity plSocialUser = GetSocialUserEntity(_plGaUID);
            if (plSocialUser != null && plSocialUser.hasWorldSocialPlayerInfoListener) {
                plSocialUser.RemoveWorldSocialPlayerInfoListener(this);
            }

            CleanUpAccountIcon();
        }

        public override void OnAndroidBackButton() {
            Close();
        }

        private WorldEntity GetFriendEntity(string plGaUID) {
            return Contexts.World.GetFriendEntity(plGaUID);
        }

        private WorldEntity GetSocialUserEntity(string plGaUID) {
            return Contexts.World.GetSocialUserEntity(plGaUID);
        }

        private void UpdateNickNameText() {
            var socialEntity = GetSocialUserEntity(_plGaUID);
            NicknameText.text = socialEntity.SocialNickname;
        }

        private void UpdateLevelText() {
            var socialEntity = GetSocialUserEntity(_plGaUID);
            AccountLevelText.text = Contexts.Meta.TextService.Get("LEVEL", socialEntity.SocialHeroLevel);
        }

        private void UpdateAccountPowerText() {
            var socialEntity = GetSocialUserEntity(_plGaUID);
            var accountPower = socialEntity.SocialHighPower;
            AccountPowerText.text = FFInteger.FormattedStr(accountPower);
        }

        private void UpdateFieldProgressText() {
            var socialEntity = GetSocialUserEntity(_plGaUID);
            FieldZoneV2 fieldZone = socialEntity.SocialFieldZone;
            FieldProgressText.text = $"{fieldZone.Area.area}-{fieldZone.Wave}";
        }

        /// <summary>
        /// Any previous icon is returned to the pool first, so repeated refreshes never stack icons
        /// under AccountIconBase; an empty portrait leaves the slot empty.
        /// </summary>
        private void UpdateAccountIcon() {
            CleanUpAccountIcon();
            var entity = GetSocialUserEntity(_plGaUID);
            string portrait = entity.SocialPortrait;
            if (string.IsNullOrEmpty(portrait))
                return;

            AccountIcon icon = (AccountIcon)IconPool.Instance.Get("AccountIcon", null, false);
            icon.Init(portrait);
            icon.transform.SetParent(AccountIconBase, false);

            _accountIcon = icon;
        }

        private void CleanUpAccountIcon() {
            if (_accountIcon == null)
                return;

            // The icon is detached before returning it, so the pooled object is no longer a child
            // of this popup when the popup is destroyed.
            _accountIcon.transform.SetParent(null, false);
            GameObjectPool<string, Icon>.Return(_accountIcon);
            _accountIcon = null;
        }

        /// <summary>
        /// Greeting, language and account id are not refreshed on updates; only Init and
        /// UserInfoPopupAllButtonDeactive set them.
        /// </summary>
        public void OnWorldSocialPlayerInfo(WorldEntity entity, PlayerInfo value) {
            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
        }

        public void OnWorldFriendFriend(WorldEntity entity, Friend value) {
            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
        }

        public void OnClickUnfriendButton() {
            UIOpener.OpenMessageBox(
                Contexts.Meta.TextService.Get("POPUP_FRIEND_DELETE_TITLE"),
                Contexts.Meta.TextService.Get("POPUP_FRIEND_DELETE_DESC"),
                MsgPopup.ButtonFlag.Yes,
                () => {
                    // The loading UI key has to match in both callbacks, or the spinner stays
                    // open.
                    UIOpener.OpenLoadingUI("RequestUnfriend");
                    Action<FriendUnfriend> sendCb = (FriendUnfriend res) =>
                    {
                        UIOpener.CloseLoadingUI("RequestUnfriend");
                        UIOpener.OpenToastMessage(
                            "TOASTMSG_FRIEND_DELETE");
                        if (UnfriendSuccessEvent != null)
                            UnfriendSuccessEvent(this, EventArgs.Empty);

                        Close();
                    };
                    // On an unfriend error the friend list is queried again, and the user then
                    // sees the same deleted toast and success event as on success.
                    Action<string> errCb = (string fec) => {
                        UIOpener.CloseLoadingUI("RequestUnfriend");
                        UIOpener.OpenLoadingUI("QueryFriends");
                        Contexts.World.SendFriendQueryFriends((FriendQueryFriends res) => {
                            UIOpener.CloseLoadingUI("QueryFriends");
                            UIOpener.OpenToastMessage(
                            "TOASTMSG_FRIEND_DELETE");
                            if (UnfriendSuccessEvent != null)
                                UnfriendSuccessEvent(this, EventArgs.Empty);

                            Close();
                        });
                    };
                    Contexts.World.SendFriendUnfriend(_plGaUID, sendCb, errCb);
                },
                (go) => go.GetComponent<MsgPopup>().SetButtonText(MsgPopup.ButtonFlag.Yes, Contexts.Meta.TextService.Get("BTN_DELETE"))
            );
        }

        /// <summary>
        /// Does nothing while our own request is pending, using the same test that darkens the
        /// button in Init.
        /// </summary>
        public void OnClickRequestFriendButton() {
            WorldEntity friendEntity = GetFriendEntity(_plGaUID);
            if ((friendEntity.GetFriendConnState() == FriendConnState.FCS_REQUEST && friendEntity.GetFriendPlGaUIDNoOfMe() == 1) ||
                (friendEntity.GetFriendConnState() == FriendConnState.FCS_RESPONSE && friendEntity.GetFriendPlGaUIDNoOfMe() == 2))
            {
                return;
            }
            // The popup closes whether the request succeeded or not; only success raises
            // RequestSuccessEvent.
            _requestFriendProcedure.Run(_plGaUID, success => {
                if (success) {
                    if (RequestSuccessEvent != null)
                        RequestSuccessEvent(this, EventArgs.Empty);
                }

                Close();
            });
        }
    }
}
