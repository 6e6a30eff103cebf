/*
 * Chat input panel that keeps typed text within a length limit, strips size tags from a finished
 * line and sends it to the open channel of the selected tab. Tab toggles and a world listener all
 * go through SetChannel, which resolves the category to an open channel, points ChatMsgList at the
 * same category and refreshes the local tab title. The listener is added on enable and removed on
 * disable or destroy, so channel-number events only arrive while the panel is active.
 */
using FF;
using FENVOLIA.Backend.Chat.TcpFormat.Message;
using FENVOLIA.Helper;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GameEnums;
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
    public class ChatConsole : MonoBehaviour, IWorldUserAnyChatChannerNoListener
    {
        public string Channel { get; protected set; }

        public InputField ChatInputField; //채팅입력필드
        public StringInfo _stringInfo;
        public ChatMsgList ChatMsgList; //채팅 메시지 목록

        protected void Start()
        {
            _stringInfo = new StringInfo(); 

            // Start runs after the first OnEnable, so the listener is already registered when the
            // server tab is first selected.
            SetChannel("server"); //처음 들어가면 server 탭
        }
        
        private void OnEnable()
        {
            AddListener();
        }

        private void OnDisable()
        {
            RemoveListener();
        }

        private void OnDestroy()
        {
            RemoveListener();
        }

        private void AddListener()
        {
            Contexts.World.worldListenerUIEntity.AddWorldUserAnyChatChannerNoListener(this);
        }

        private void RemoveListener()
        {
            // The has-check lets this run from both OnDisable and OnDestroy without removing a
            // listener component that is already gone.
            if (Contexts.World.worldListenerUIEntity.hasWorldUserAnyChatChannerNoListener)
            {
                Contexts.World.worldListenerUIEntity.RemoveWorldUserAnyChatChannerNoListener(this);
            }
        }

        public void OnValuChangedInputField(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                _stringInfo.String = text;
                // Truncation counts text elements rather than chars, so a surrogate pair or
                // combined character is never split; with a limit of 5, "hello!" becomes "hello".
                ChatInputField.text = _stringInfo.SubstringByTextElements(0, Math.Min(_stringInfo.LengthInTextElements, Contexts.GetConstant<int>("MAX_CHATTING_MESSAGE_LENGTH"))); //채팅 최대 글자수
            }
            else
            {
                ChatInputField.text = string.Empty;
            }
        }

        public void OnEndEditInputField(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            if (string.IsNullOrEmpty(Channel))
            {
                return;
            }

            // The field is cleared before sending, while the text parameter still holds the line
            // to send.
            ChatInputField.text = "";

            // 채팅 문자열에서 size가 포함된 문자열을 제거
            text = Regex.Replace(text, @"<size=((-?[0-9]+)|(-?[0-9]+.[0-9]+f?))>|<\/size>", string.Empty);

            // Example: "<size=80>hi</size>" is sent as "hi"; negative and decimal sizes such as
            // "<size=-1.5f>" are removed as well.
            Contexts.Start.Chat.SendChatMessage(Channel, text);
        }

        private void SetChannel(string category)
        {
            // Can be null or empty while no channel is open for the category; sending checks for
            // that, and the title text checks the language channel the same way.
            Channel = Contexts.Start.Chat.GetOpenChannelForCategory(category);

            // Passes the category, not the resolved channel; ChatMsgList looks the channel up
            // again and only rebuilds its rows when it changed.
            ChatMsgList.SetChannel(category);
            UpdateLocalChannelToggleTitleText();
        }

        public void OnLocalChannelToggleStateChangedEvent(BaseAnimationToggleComponents.ToggleState state)
        {
            // Off events are ignored, so only the toggle being turned on selects the tab.
            if (state == ToggleState.Off)
            {
                return;
            }

            SetChannel("lang"); 
        }

        public void OnGlobalChannelToggleStateChangedEvent(BaseAnimationToggleComponents.ToggleState state)
        {
            if (state == ToggleState.Off)
            {
                return;
            }

            SetChannel("server");
        }

        private void ExecuteChatInputClick(BaseEventData eventData)
        {
            // Forwards the pointer event to the input field as a click, so pressing the chat
            // button behaves like tapping the field.
            ExecuteEvents.Execute(ChatInputField.gameObject, eventData, ExecuteEvents.pointerClickHandler);
        }

        public void OnClickChattingButton(BaseEventData eventData)
        {
            ExecuteChatInputClick(eventData);
        }

        private void UpdateLocalChannelToggleTitleText()
        {
            string langChannel = Contexts.Start.Chat.GetOpenChannelForCategory("lang");
            if (string.IsNullOrEmpty(langChannel))
            {
                LocalChannelToggleTitleText.text = "-";
                return;
            }

            // The title combines the localized name of the client's configured language with the
            // lang channel's number from its server info.
            string language = Contexts.Meta.TextService.Get(LangCodeConvert.ToTextID(Contexts.Meta.LocalConfigService.GetLanguage()));
            int channelNo = Contexts.Start.Chat.GetChannelStatusForChannel(langChannel).ServerInfo.channelNo;
            LocalChannelToggleTitleText.text = Contexts.Meta.TextService.Get("CHAT_CHANNEL_NAME_LANG", language, channelNo);
        }

        public void OnWorldUserAnyChatChannerNo(WorldEntity entity, int value)
        {
            // Any change to a chat channel number reselects the language tab, which also refreshes
            // the title with the new number.
            SetChannel("lang");
        }

        public Text LocalChannelToggleTitleText;
    }
}
