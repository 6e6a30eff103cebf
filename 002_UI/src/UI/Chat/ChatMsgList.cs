/*
 * Builds and keeps the scrolling list of chat rows for one channel. Rows come from world entities
 * carrying a chat GUID, are keyed by that GUID in _chatMsgRows, and each is a pooled ChatRow whose
 * ChatMsgBubble draws the message. New messages and arriving player info both rerun
 * FillChatMessages, which only adds rows not yet built; switching to a different channel returns
 * every row to the pool and fills again.
 */
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using System.Collections.Generic;
using UI.BaseAnimationToggleComponents;
using UI.Icons;
using UI.Asset;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Chat
{
    public class ChatMsgList : MonoBehaviour, IWorldChatAnyGuidListener, IWorldSocialAnyPlayerInfoListener
    {
        public string Channel { get; protected set; }

        public ScrollRect ScrollRect;
        public Transform ChatMsgContent;

        public Dictionary<string, ObjectFromSPA> _chatMsgRows = new Dictionary<string, ObjectFromSPA>();
        /// <summary>
        /// Separate world entity that holds this list's listener components; created in Awake and
        /// destroyed in OnDestroy.
        /// </summary>
        private WorldEntity _listenerE;

        protected void Awake()
        {
            _listenerE = Contexts.World.CreateEntity();
        }

        protected void OnEnable()
        {
            // Stops any scroll momentum and moves the content back to its origin before rows are
            // filled.
            ScrollRect.StopMovement();
            ChatMsgContent.localPosition = Vector3.zero;

            _listenerE.AddWorldChatAnyGuidListener(this);
            _listenerE.AddWorldSocialAnyPlayerInfoListener(this);

            FillChatMessages();
        }

        protected void OnDisable()
        {
            _listenerE.RemoveWorldChatAnyGuidListener(this);
            _listenerE.RemoveWorldSocialAnyPlayerInfoListener(this);
        }

        public void SetChannel(string category)
        {
            ScrollRect.StopMovement();
            ChatMsgContent.localPosition = Vector3.zero;

            var oldChannel = Channel;
            var newChannel = Contexts.Start.Chat.GetOpenChannelForCategory(category);
            Channel = newChannel;
            
            // Rows are rebuilt only when the resolved channel differs, so reselecting the same tab
            // keeps the existing rows.
            if (oldChannel != newChannel)
            {
                CleanUpChatMessages();
                FillChatMessages();
            }
        }

        protected ObjectFromSPA AddChatRow(ChatMessage chatMsg)
        {
            ObjectFromSPA newChatRow = SPAPool.GetUI("MainScreen/MainLobby/Chat/ChatRow", ChatMsgContent);
            newChatRow.gameObject.GetComponent<ChatMsgBubble>().SetChatMsg(chatMsg);
            newChatRow.gameObject.SetActive(true);

            return newChatRow;
        }

        protected void FillChatMessages()
        {
            var chatMsgEntities = Contexts.World.GetGroup(WorldMatcher.WorldChatGuid).GetEntities();
            foreach (WorldEntity chatMsgEntity in chatMsgEntities)
            {
                string guid = chatMsgEntity.worldChatGuid.Value;
                string channel = chatMsgEntity.worldChatMessage.Value.Channel;
                ChatMessage chatMsg = chatMsgEntity.worldChatMessage.Value.Message;

                // Already built GUIDs are skipped, so repeated calls from the listeners add only
                // new messages; with no open channel nothing is added.
                if (_chatMsgRows.ContainsKey(guid) || string.IsNullOrEmpty(Channel) || channel != Channel)
                {
                    continue;
                }

                if (!Contexts.World.IsSocialPlInfoReady(chatMsg.userID))
                {
                    // Stops the whole pass, not just this message, so no later message is appended
                    // ahead of it; the player-info listener reruns the fill once data arrives.
                    return;
                }

                ObjectFromSPA newChatRow = AddChatRow(chatMsg);
                _chatMsgRows[guid] = newChatRow;
            }
        }

        public void OnWorldChatAnyGuid(WorldEntity entity, string value)
        {
            FillChatMessages();
        }

        public void OnWorldSocialAnyPlayerInfo(WorldEntity entity, FF.Res.PlayerInfo value)
        {
            FillChatMessages();
        }

        protected void OnDestroy()
        {
            CleanUpChatMessages();
            _listenerE.Destroy();
            _listenerE = null;
        }

        protected void CleanUpChatMessages()
        {
            foreach (var chatMsgRow in _chatMsgRows.Values)
            {
                chatMsgRow.gameObject.GetComponent<ChatMsgBubble>().UnsetChatMsg();
                // A local copy is needed because the foreach variable cannot be passed by ref.
                ObjectFromSPA chatMsgRow2 = chatMsgRow;
                SPAPool.Return(ref chatMsgRow2);
            }
            _chatMsgRows.Clear();
        }
    }
}
