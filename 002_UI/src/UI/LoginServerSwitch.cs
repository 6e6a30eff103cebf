/*
 * Server picker for the login screen. Start reads the login server info from the shared start
 * context, stamps the current time, and then Init runs. Init builds a recommended list, creates
 * one tab row per group of servers, and opens the current tab. Tab 0 shows the recommended
 * servers, and tab n shows up to ten entries of sidArray. Server rows and tab rows are taken from
 * SPAPool, tracked in serverRows and serverListRowDict, and returned on disable or destroy.
 * Picking a server cell hands a server id to the start context, moves the launch state back to the
 * title, and destroys the picker.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FF;
using FF.Res;
using FF.GameOpera.JsonObject;
using UI.Asset;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UI
{
    public class LoginServerSwitch : MonoBehaviour, IAndroidBackButtonControl
    {
        public Transform serverListRowSlot;
        public Transform serverRowSlot;

        /// <summary>
        /// Servers per tab, and also the size of the recommended array.
        /// </summary>
        readonly int DIVIDE_SERVER = 10;
        /// <summary>
        /// Stays 0 until a tab is clicked, so the first Init opens the recommended tab.
        /// </summary>
        int curServerListIdx;
        /// <summary>
        /// Tab rows keyed by tab index, where 0 is the recommended tab.
        /// </summary>
        Dictionary<int, ObjectFromSPA> serverListRowDict = new Dictionary<int, ObjectFromSPA>();
        List<ObjectFromSPA> serverRows = new List<ObjectFromSPA>();
        private LoginServerInfoParse loginServerInfo;

        /// <summary>
        /// Slot 0 holds the most recently joined server and later slots hold recommended servers; a
        /// 0 entry ends the list when it is shown.
        /// </summary>
        int[] recommendServerArray;
        /// <summary>
        /// Time since the Unix epoch, taken once at Start and passed as ticks to every server cell.
        /// </summary>
        private TimeSpan curTimeSpan;

        void Start()
        {
            loginServerInfo = Contexts.sharedInstance.start.startLoginServerInfo.loginServerInfo;
            recommendServerArray = new int[DIVIDE_SERVER];
            curTimeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Init must come after loginServerInfo and recommendServerArray are set, because both
            // are read while the rows are built.
            Init();
        }
        public void Init()
        {
            InitRecommendServer();
            InitServerListRow();
            // Shows the tab held in curServerListIdx, which is 0 on the first run.
            OnClickServerListRow(curServerListIdx);
        }

        #region UI Event Handlers
        public void OnAndroidBackButton()
        {
            OnClickClose();
        }

        public void OnClickClose()
        {
            Destroy(gameObject);
        }
        #endregion

        void OnDisable()
        {
            Clear();
        }

        void OnDestroy()
        {
            // Clear can run on both disable and destroy; the second run finds empty collections
            // and returns nothing twice.
            Clear();
        }

        void Clear()
        {
            ClearServerRow();
            ClearServerListRow();
        }

        #region Initialize
        void InitRecommendServer()
        {
            //최근 접속 서버            
            var iLoginTime = 0L;
            // Stays 0 when no login entry has a positive login time, and that 0 is still stored in
            // slot 0.
            var iServerId = 0;
            foreach (LoginInfo info in loginServerInfo.loginInfoDic.Values)
            {
                // The comparison is strict, so on equal times the first entry enumerated is kept.
                if (iLoginTime < info.iLoginTime)
                {
                    iLoginTime = info.iLoginTime;
                    iServerId = info.server_id;
                }
            }

            var iValue = 0;
            // SetValue takes the value first and the index second, so the server id goes to index
            // 0 and iValue becomes 1.
            recommendServerArray.SetValue(iServerId, iValue++);
            foreach (ServerInfo info in loginServerInfo.serverInfoDic.Values)
            {
                // Skips the recent server so it is not listed twice; the enumeration order of
                // serverInfoDic decides which recommended servers get a slot.
                if (info.is_recommend == 1 && info.server_id != iServerId && iValue < DIVIDE_SERVER)
                {
                    // Only DIVIDE_SERVER slots exist, so at most nine recommended servers
                    // fit next to the recent one.
                    recommendServerArray.SetValue(info.server_id, iValue++);
                }
            }
        }

        void InitServerListRow()
        {
            // The division is between integers and happens before Ceil, so Ceil changes nothing;
            // with 25 servers this gives 25/10 = 2, plus 1, which is 3.
            float iServerCount = Mathf.Ceil(loginServerInfo.sidArray.Length / DIVIDE_SERVER) + 1;
            // The bound is inclusive, so 25 servers give rows 0 to 3: row 0 is recommended, and
            // rows 1 to 3 cover indices 0 to 9, 10 to 19 and 20 to 24.
            for (int i = 0; i <= iServerCount; ++i)
            {
                SetServerListRow(i);
            }
        }

        void SetServerListRow(int listIdx)
        {
            var row = SPAPool.GetUI("ui_optionmenu", "Server/ServerListCell", serverListRowSlot, false);
            ServerListCell serverListRow = row.GetComponent<ServerListCell>();
            serverListRow.gameObject.SetActive(true);
            serverListRow.Init(listIdx, DIVIDE_SERVER, OnClickServerListRow);
            // Dictionary.Add throws on a duplicate key, so each tab index can be built only once
            // between clears.
            serverListRowDict.Add(listIdx, row);
        }

        void SetServerRow(int serverId)
        {
			var row = SPAPool.GetUI("ui_optionmenu", "Server/ServerInfoCell", serverRowSlot, false);
            ServerInfoCell serverInfoRow = row.GetComponent<ServerInfoCell>();
            serverInfoRow.gameObject.SetActive(true);
            serverInfoRow.Init(serverId, curTimeSpan.Ticks, OnClickServerInfoCell);
            // Tracked so that ClearServerRow can clean the row up and return it to the pool.
            serverRows.Add(row);
        }
        #endregion

        #region Clear
        void ClearServerListRow()
        {
            if (serverListRowDict.Count > 0)
            {
                // The keys are copied first because removing entries while enumerating Keys would
                // throw.
                var keys = serverListRowDict.Keys.ToList();
                for (int i = 0; i < keys.Count; i++)
                {
                    int key = keys[i];
                    ObjectFromSPA oSPA = serverListRowDict[key];
                    oSPA.GetComponent<ServerListCell>().CleanUp();
                    serverListRowDict.Remove(key);
                    SPAPool.Return(ref oSPA);
                }
                serverListRowDict.Clear();
            }
        }

        void ClearServerRow()
        {
            // Takes rows from the end of the list, cleaning up each cell before returning it to
            // the pool.
            while ( serverRows.Count > 0 )
            {
                ObjectFromSPA objFromSpa = serverRows[serverRows.Count - 1];
                objFromSpa.GetComponent<ServerInfoCell>().CleanUp();
                serverRows.Remove(objFromSpa);
                SPAPool.Return(ref objFromSpa);
            }
            serverRows.Clear();
        }
        #endregion

        #region UI Event Handlers
        void OnClickServerListRow(int listIdx)
        {
            // The old tab's rows go back to the pool before the new rows are built.
            ClearServerRow();

            // Deselects the previous tab, then selects the new one; an index with no row is
            // ignored.
            SelectServerList(curServerListIdx, false);
            SelectServerList(listIdx, true);
            curServerListIdx = listIdx;

            //추천 서버
            if (listIdx == 0)
            {
                for (int iValue = 0; iValue < DIVIDE_SERVER; ++iValue)
                {
                    var iServerId = recommendServerArray[iValue];
                    // A 0 marks the end of the filled slots.
                    if (iServerId == 0)
                    {
                        break;
                    }
                    SetServerRow(iServerId);
                }
            }
            else
            {
                // Tab 2 starts at index 10 and shows indices 10 to 19; the literal 10 equals
                // DIVIDE_SERVER.
                int iStart = (listIdx - 1) * 10;
                var iServerArray = loginServerInfo.sidArray;
                var iServerArraySize = iServerArray.Length;
                for (int iLoopTime = 0; iLoopTime < DIVIDE_SERVER; ++iLoopTime)
                {
                    var iData = iStart + iLoopTime;
                    // The last tab may hold fewer than ten servers.
                    if (iData >= iServerArraySize)
                    {
                        break;
                    }

					var iServerID = iServerArray[iData];
					SetServerRow(iServerID);
                }
            }
        }

        /// <summary>
        /// Picking a server closes the picker. The picked server is the account's server from then on, and the
        /// join runs again for it (its player, created when the account has none there).
        /// </summary>
        void OnClickServerInfoCell()
        {
            // The server id comes from loginServerInfo.curServerId, not from the callback, which
            // carries no argument.
            Contexts.Start.GotoServer(loginServerInfo.curServerId.ToString());
            Contexts.Start.ReplaceStartLaunchState(global::Start.LaunchState.InTitle);
            OnClickClose();
        }
        #endregion

        void SelectServerList(int listIdx, bool isSelected)
        {
            if (serverListRowDict.ContainsKey(listIdx))
            {
                serverListRowDict[listIdx].GetComponent<ServerListCell>().IsSelected(isSelected);
            }
        }
    }
}
