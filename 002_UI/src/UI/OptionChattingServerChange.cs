/*
 * Shows the chat servers for the current language, grouped by blocks of ten channel numbers, as
 * two pooled row lists: one row per group and, under the selected group, one row per server. Init
 * reads the current "lang" channel, fills the channel text, builds the groups and selects the
 * group that holds that channel. Clicking a group row rebuilds the server rows from
 * chatServerDict. Both row lists are taken from SPAPool and handed back by Clear, which runs on
 * disable and on destroy and also empties the groups, so Init has to run again each time the menu
 * is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Asset;
using FF.GameOpera.JsonObject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// 옵션 메뉴 > 채팅 서버 변경
    /// </summary>
    public class OptionChattingServerChange : T2MenuUI
    {
        /// <summary>
        /// Number of channel numbers per group; it is also handed to each group row in its Init.
        /// </summary>
        private readonly int DIVIDE_SERVER = 10;
        
        public Text UserServerIDText;
        public Transform serverListRowSlot;
        public Transform serverRowSlot;

        /// <summary>
        /// Key of the selected group in both dictionaries; it stays -1 after InitServerListRow when
        /// no listed server has the current channel number.
        /// </summary>
        private int curServerListIdx = 0;

        /// <summary>
        /// Maps a group key to the servers in that group, kept in the order GetChatServers returned
        /// them.
        /// </summary>
        private Dictionary<int, List<ChatServer>> chatServerDict = new Dictionary<int, List<ChatServer>>();
        /// <summary>
        /// Maps a group key to its pooled group row; because Add throws on a duplicate key,
        /// InitServerListRow must not run twice without a Clear in between.
        /// </summary>
        private Dictionary<int, ObjectFromSPA> serverListRowDict = new Dictionary<int, ObjectFromSPA>();
        /// <summary>
        /// Pooled server rows for the selected group only; they are returned before each rebuild.
        /// </summary>
        private List<ObjectFromSPA> serverRows = new List<ObjectFromSPA>();

        public void Init()
        {
            // With no "lang" channel, nothing is built and the text is blanked, so both lists stay
            // empty.
            var channel = Contexts.Start.Chat.GetChannelStatusForCategory("lang");
            if (channel != null)
            {
                var curChannerNo = channel.ServerInfo.channelNo;
                
                SetServerIDText(curChannerNo);
                InitServerListRow(curChannerNo);
                // Selects the group found while building; if curServerListIdx is still -1, no
                // group is highlighted and no server rows appear.
                OnClickServerListRow(curServerListIdx);
            }
            else
            {
                UserServerIDText.text = "";
            }
        }
        
        public override void OnAndroidBackButton()
        {
            OnClickClose();
        }
        
        public void OnClickClose()
        {
            Close();
        }

        protected void OnDisable()
        {
            Clear();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Clear();
        }

        private void Clear()
        {
            this.ClearServerRow();
            this.ClearServerListRow();
            
            chatServerDict.Clear();
        }
    
        /// <summary>
        /// 서버 목록 행 초기화
        /// </summary>
        /// <param name="curChannerNo">현재 채널 넘버</param>
        private void InitServerListRow(int curChannerNo)
        {
            // 현재 서버 인덱스 초기화
            curServerListIdx = -1;

            var chatServers = Contexts.Start.GetChatServers();
            // 현재 언어 코드 조회
            var languageCode = Contexts.Meta.LocalConfigService.GetLanguageCode();
            // Only servers whose category is "lang" and whose type equals the configured language
            // code are grouped.
            foreach (var chatServer in chatServers)
            {
                if(chatServer.category != "lang") continue;
                if(chatServer.type != languageCode) continue;

                // 서버 분류 그룹별 정리
                int groupKey = (chatServer.channelNo - 1) / DIVIDE_SERVER + 1;
                // The group key above counts groups of ten from 1: channels 1 to 10 give group 1,
                // channel 11 gives group 2, channel 23 gives 22/10+1 = 3, and channel 0 gives
                // -1/10+1 = 1 because integer division truncates toward zero.
                if (!chatServerDict.ContainsKey(groupKey))
                {
                    chatServerDict.Add(groupKey, new List<ChatServer>());
                }
                
                chatServerDict[groupKey].Add(chatServer);
                
                // 현재 채널 넘버라면 현재 서버 인덱스로 세팅
                if (chatServer.channelNo == curChannerNo) {
                    // Every server with the current channel number falls into the same group, so
                    // it doesn't matter which match sets the index last.
                    curServerListIdx = groupKey;
                }
            }

            // Sorting -> top
            foreach (var key in chatServerDict.Keys.OrderByDescending(e => e).ToList())
            {
                // Keys are taken largest first, so the highest group's row is created first;
                // ToList copies the keys before any rows are made.
                SetServerListRow(key);
            }
        }

        /// <summary>
        /// 서버 목록 행 UI 생성
        /// </summary>
        /// <param name="listIdx">서버 인덱스(all/1/2/3...)</param>
        private void SetServerListRow(int listIdx)
        {
            ObjectFromSPA serverListRowObject = SPAPool.GetUI("ui_optionmenu", "ServerListRow", serverListRowSlot, false);
            ServerListRow serverListRow = serverListRowObject.GetComponent<ServerListRow>();

            serverListRow.gameObject.SetActive(true);
            // Each group row gets its key, the group size and OnClickServerListRow as its click
            // handler.
            serverListRow.Init(listIdx, DIVIDE_SERVER, OnClickServerListRow);
            serverListRowDict.Add(listIdx, serverListRowObject);
        }
        
        /// <summary>
        /// 채팅 서버 행 UI 생성
        /// </summary>
        /// <param name="chatServer">채팅 서버 데이터</param>
        private void SetServerRow(ChatServer chatServer)
        {
            ObjectFromSPA serverRowObject = SPAPool.GetUI("ui_optionmenu", "ChattingServerRow", serverRowSlot, false);
            ChattingServerRow chattingServerRow = serverRowObject.GetComponent<ChattingServerRow>();

            chattingServerRow.gameObject.SetActive(true);
            chattingServerRow.Init(chatServer, OnClickChattingServerRow);
            // Tracked so that ClearServerRow can clean up the row and return it to the pool.
            serverRows.Add(serverRowObject);
        }

        /// <summary>
        /// 서버 목록 행 리스트 초기화
        /// </summary>
        private void ClearServerListRow()
        {
            if (serverListRowDict.Count <= 0)
                return;
            
            // The keys are copied to a list first, because removing from a Dictionary while
            // enumerating it throws.
            List<int> keys = serverListRowDict.Keys.ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                int serverIdx = keys[i];
                ObjectFromSPA serverRow = serverListRowDict[serverIdx];
                // Each row runs CleanUp before it is dropped from the dictionary and returned to
                // SPAPool.
                serverRow.GetComponent<ServerListRow>().CleanUp();
                serverListRowDict.Remove(serverIdx);
                SPAPool.Return(ref serverRow);
            }
            serverListRowDict.Clear();
        }
        
        /// <summary>
        /// 채팅 서버 행 리스트 초기화
        /// </summary>
        private void ClearServerRow()
        {
            if (serverRows.Count <= 0)
                return;
            
            while (serverRows.Count > 0) {
                // Rows are cleaned and returned starting from the last one until the list is
                // empty.
                var tmp = serverRows[serverRows.Count - 1];
                tmp.GetComponent<ChattingServerRow>().CleanUp();
                serverRows.Remove(tmp);
                SPAPool.Return(ref tmp);
            }
            serverRows.Clear();
        }
        
        /// <summary>
        /// 서버 목록 행 클릭 핸들러
        /// </summary>
        /// <param name="listIdx">서버 인덱스(all/1/2/3...)</param>
        private void OnClickServerListRow(int listIdx)
        {
            // Old server rows are returned and the old group is unhighlighted before the new group
            // is highlighted; curServerListIdx changes only afterwards, so the old key is still
            // there for the unselect.
            ClearServerRow();
            SelectServerList(curServerListIdx, false);
            SelectServerList(listIdx, true);
            curServerListIdx = listIdx;

            // A key with no group, such as -1, leaves the server list empty.
            if (chatServerDict.ContainsKey(listIdx))
            {
                foreach (var chatServer in chatServerDict[listIdx])
                {
                    SetServerRow(chatServer);
                }
            }
        }

        private void SelectServerList(int listIdx, bool isSelected)
        {
            // Keys with no row are ignored, so unselecting -1 does nothing.
            if (serverListRowDict.ContainsKey(listIdx))
            {
                serverListRowDict[listIdx].GetComponent<ServerListRow>().IsSelected(isSelected);
            }
        }
        
        /// <summary>
        /// 채팅 서버 행 클릭 핸들러
        /// </summary>
        /// <param name="chatServer">채팅 서버</param>
        private void OnClickChattingServerRow(ChatServer chatServer)
        {
            // 서버 ID 텍스트 갱신
            SetServerIDText(chatServer.channelNo);
            
            // Clicking a server updates only the shown channel number, then rebuilds the current
            // group's server rows along the same path as a group click.
            OnClickServerListRow(curServerListIdx);
        }

        /// <summary>
        /// 서버 ID 텍스트 세팅
        /// </summary>
        private void SetServerIDText(int channelNo)
        {
            // The text combines the localized name of the configured language and the channel
            // number in the "CHAT_CHANNEL_NAME_LANG" template.
            var languageText = Contexts.Meta.TextService.Get(GameEnums.LangCodeConvert.ToTextID(Contexts.Meta.LocalConfigService.GetLanguage()));
            UserServerIDText.text = Contexts.Meta.TextService.Get("CHAT_CHANNEL_NAME_LANG", languageText, channelNo);
        }
    }
}
