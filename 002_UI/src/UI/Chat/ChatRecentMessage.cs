/*
 * Shows a one-line preview of the newest message in the channel of the selected tab: sender name,
 * shortened text and a pooled account icon that takes no touches. Toggle events set Channel from a
 * category, and every new chat GUID or player-info event reruns UpdateRecentChatMessage. _msgGuid
 * records the last message shown, so the preview is rebuilt only when the newest message changes;
 * the listeners live on a private world entity created in Awake and destroyed in OnDestroy.
 */
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using FENVOLIA.Helper;
using System.Linq;
using UI.BaseAnimationToggleComponents;
using UI.Icons;
using UI.Asset;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Chat
{
    public class ChatRecentMessage : MonoBehaviour, IWorldChatAnyGuidListener, IWorldSocialAnyPlayerInfoListener
    {
        public string Channel { get; protected set; }

        public GameObject AccountIconSlot;
        public Text NameText;
        public Text MsgText;

        private string _msgGuid;
        private ChatMessage _chatMsg;
        private ObjectFromSPA _accountIcon;
        private WorldEntity _listenerE;

        public void OnLocalChannelToggleStateChangedEvent(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == ToggleState.Off)
            {
                return;
            }

            // The preview is refreshed for the newly opened channel.
            Channel = Contexts.Start.Chat.GetOpenChannelForCategory("lang");
            UpdateRecentChatMessage();
        }

        public void OnGlobalChannelToggleStateChangedEvent(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == ToggleState.Off)
            {
                return;
            }

            Channel = Contexts.Start.Chat.GetOpenChannelForCategory("server");
            UpdateRecentChatMessage();
        }

        protected void Awake()
        {
            _msgGuid = null;
            // Starts on the server channel, the same tab ChatConsole selects in its Start.
            Channel = Contexts.Start.Chat.GetOpenChannelForCategory("server");
            _listenerE = Contexts.World.CreateEntity();
        }

        protected void OnEnable()
        {
            _listenerE.AddWorldChatAnyGuidListener(this);
            _listenerE.AddWorldSocialAnyPlayerInfoListener(this);
            UpdateRecentChatMessage();
        }

        protected void OnDisable()
        {
            _listenerE.RemoveWorldChatAnyGuidListener(this);
            _listenerE.RemoveWorldSocialAnyPlayerInfoListener(this);
        }

        protected void UpdateRecentChatMessage()
        {
            if (string.IsNullOrEmpty(Channel))
            {
                return;
            }

            // 현재 채널(global, local)로 온 메시지들 중 가장 최근것
            var chatMsgEntities = Contexts.World.GetGroup(WorldMatcher.WorldChatGuid).GetEntities().Where(item => item.worldChatMessage.Value.Channel == Channel);
            // LastOrDefault treats the final entity in the group's enumeration as the newest; with
            // no message in the channel the current preview stays as it is.
            WorldEntity chatMsgEntity = chatMsgEntities.LastOrDefault();
            if (chatMsgEntity == null)
            {
                return;
            }

            string guid = chatMsgEntity.worldChatGuid.Value;
            // Skips rebuilding when the newest message is the one already shown.
            if (_msgGuid == guid)
            {
                return;
            }

            // 출력하고자 하는 유저 정보가 준비되었는지 체크
            if (!Contexts.World.IsSocialPlInfoReady(chatMsgEntity.worldChatMessage.Value.Message.userID))
            {
                // _msgGuid is left unchanged here and only set after drawing, so the next
                // player-info event retries this same message.
                return;
            }

            SetChatMsg(chatMsgEntity.worldChatMessage.Value.Message);
            _msgGuid = guid;
        }

        public void SetChatMsg(ChatMessage chatMsg)
        {
            if (_chatMsg != null)
            {
                // The previous message's icon goes back to the pool before a new one is taken.
                UnsetChatMsg();
            }
            _chatMsg = chatMsg;

            WorldEntity usEntity = Contexts.World.GetSocialUserEntity(chatMsg.userID);
            NameText.text = usEntity.SocialNickname;

            // The text is passed to TextUtil with a limit of 16 to fit the preview line.
            MsgText.text = TextUtil.GetMaxLengthWithEllipsis(chatMsg.msg, 16);

            _accountIcon = SPAPool.GetUI("ui_icon", "AccountIcon", AccountIconSlot.transform);
            var aicon = _accountIcon.GetComponent<AccountIcon>();
            aicon.Init(usEntity.worldSocialPlayerInfo.Value.portrait);
            // Unlike the icon in a full chat row, this one gets no touch panel or click handler.
            aicon.TouchPanel.SetActive(false);
            _accountIcon.gameObject.SetActive(true);
        }

        public void UnsetChatMsg()
        {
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

        public void OnWorldChatAnyGuid(WorldEntity entity, string value)
        {
            UpdateRecentChatMessage();
        }

        public void OnWorldSocialAnyPlayerInfo(WorldEntity entity, FF.Res.PlayerInfo value)
        {
            UpdateRecentChatMessage();
        }

        protected void OnDestroy()
        {
            UnsetChatMsg();
            _listenerE.Destroy();
            _listenerE = null;
        }
    }
}
