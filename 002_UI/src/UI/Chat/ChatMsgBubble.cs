/*
 * Fills one chat row with a message's sender name, self highlight, text and time, plus a pooled
 * account icon that opens the sender's info popup. SetChatMsg releases any previous message first,
 * so a row taken from the pool can be refilled; UnsetChatMsg hands the icon back to the pool.
 */
using FF;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using FENVOLIA.Helper;
using UI.BaseAnimationToggleComponents;
using UI.Icons;
using UI.Asset;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FF.Common;
using FENVOLIA.Backend.Chat;
using FENVOLIA.Backend.Chat.TcpFormat;

namespace UI.Chat
{   
    public class ChatMsgBubble : MonoBehaviour
    {
        public GameObject AccountIconSlot;
        public Text NameText;
        public GameObject SelfFrame;
        public Text TimeText;
        public Text MsgText;

        private ChatMessage _chatMsg;
        private ObjectFromSPA _accountIcon;

        public void SetChatMsg(ChatMessage chatMsg)
        {
            if (_chatMsg != null)
            {
                UnsetChatMsg();
            }

            _chatMsg = chatMsg;

            WorldEntity usEntity = Contexts.World.GetSocialUserEntity(chatMsg.userID);
            WorldEntity usEntityMyself = Contexts.World.GetUserSelf();

            // Compares the sender with the local user's game user ID to mark one's own lines.
            bool bMyself = usEntityMyself.worldUserGameUserID.Value == chatMsg.userID;

            NameText.text = usEntity.SocialNickname; //소셜 닉네임 가져옴
            SelfFrame.SetActive(bMyself);
            MsgText.text = chatMsg.msg;
            // H:mm is 24-hour time without a leading hour zero, e.g. 9:05 or 21:30.
            TimeText.text = chatMsg.Date.ToString("H:mm");

            _accountIcon = SPAPool.GetUI("ui_icon", "AccountIcon", AccountIconSlot.transform);  
            var aicon = _accountIcon.GetComponent<AccountIcon>();
            aicon.Init(usEntity.worldSocialPlayerInfo.Value.portrait);
            aicon.TouchPanel.SetActive(true);
            // The closure captures usEntity and bMyself as they were when this message was set;
            // for one's own message the popup opens with all its buttons deactivated.
            aicon.PointerClickEvent.AddListener((PointerEventData ev) =>
            {
                UIOpener.OpenMenuUI("ui_friend", "FriendUserInfoPopup", go => 
                {
                    var popup = go.GetComponent<UserInfoPopup>();
                    if(bMyself)
                        popup.UserInfoPopupAllButtonDeactive(usEntity.worldSocialPlGaUID.Value);
                    else
                        popup.Init(usEntity.worldSocialPlGaUID.Value);                    
                });
            });
            _accountIcon.gameObject.SetActive(true);
        }

        public void UnsetChatMsg()
        {
            // Nothing to release when no message is set, which also makes a second call do
            // nothing.
            if (_chatMsg == null)
            {
                return;
            }

            if (_accountIcon != null)
            {
                _accountIcon.GetComponent<AccountIcon>().CleanUp();
                SPAPool.Return(ref _accountIcon);
            }

            _chatMsg = null;
        }
    }
}
