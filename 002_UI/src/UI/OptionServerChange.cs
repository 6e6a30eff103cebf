/*
 * Option page that shows the player's portrait, level, nickname and server id, and lists the play
 * servers in tabs of ten by server number. Init fills the header, maps server ids to gaUIDs, and
 * groups the results of GetPlayServers into playServerDict by tab. It then creates one tab row per
 * group and opens the tab that holds the player's server. A tab click returns the old server rows
 * to the pool and builds a row for each server in that group, passing its gaUID. Clear returns
 * every pooled object and empties both dictionaries on disable and destroy.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using static FF.GameInst;
using FF.GameOpera.JsonObject;
using FF.Res;
using UI.Asset;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;

namespace UI {
    public class OptionServerChange : T2MenuUI {
        public Transform accIconSlot;
        public Text LevelText;
        public Text NickNameText;
        public Text UserServerIDText;
        public Transform serverListRowSlot;
        public Transform serverRowSlot;

        ObjectFromSPA accIcon;

        /// <summary>
        /// Servers per tab.
        /// </summary>
        readonly int DIVIDE_SERVER = 10;
        int curServerListIdx;
        Dictionary<int, ObjectFromSPA> serverListRowDict = new Dictionary<int, ObjectFromSPA>();
        List<ObjectFromSPA> serverRows = new List<ObjectFromSPA>();
        /// <summary>
        /// Servers grouped by tab index, keeping the order of GetPlayServers within each group.
        /// </summary>
        Dictionary<int, List<PlayServer>> playServerDict = new Dictionary<int, List<PlayServer>>();
        /// <summary>
        /// Server id to gaUID, holding only account players whose gaUID is not empty.
        /// </summary>
        Dictionary<string, string> gaUIDDict = new Dictionary<string, string>();

        public void Init() {
            SetAccountIcon();
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", Contexts.World.worldHeroGrowthLevel.Value);
            NickNameText.text = Contexts.World.GetUserSelfNickname();
            string serverId = Contexts.World.GetUserSelf().worldUserAccountInfo.ServerID;
            // A null server id is shown as empty text.
            UserServerIDText.text = serverId ?? "";

            SetGAUIDDict();
            InitServerListRow(serverId);
            // If no play server matched the player's server, the index is -1, so no tab is
            // selected and no rows are shown.
            OnClickServerListRow(curServerListIdx);
        }

        #region UI Event Handlers
        public override void OnAndroidBackButton() {
            OnClickClose();
        }

        public void OnClickClose() {
            Close();
        }
        #endregion

        protected void OnDisable() {
            Clear();
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            Clear();
        }

        void Clear() {
            ClearAccountIcon();
            ClearServerRow();
            ClearServerListRow();
            playServerDict.Clear();
            gaUIDDict.Clear();
        }

        #region Initialize
        void SetGAUIDDict() {
            var accountPlayerList = Contexts.Start.startAccountPlayers.AccountPlayers;
            foreach (AccountPlayer accountPlayer in accountPlayerList) {
                if (!string.IsNullOrEmpty(accountPlayer.gaUID)) {
                    // When several account players share a server, the one enumerated last wins.
                    if (!gaUIDDict.ContainsKey(accountPlayer.serverID)) {
                        gaUIDDict.Add(accountPlayer.serverID, accountPlayer.gaUID);
                    }
                    else {
                        gaUIDDict[accountPlayer.serverID] = accountPlayer.gaUID;
                    }
                }
            }
        }

        void InitServerListRow(string serverId) {
            // -1 means the player's server was not found in any group.
            curServerListIdx = -1;
            playServerDict.Clear();
            var playServerList = Contexts.Start.GetPlayServers();
            foreach (var playServer in playServerList) {
                // Server numbers 1 to 10 go to tab 1 and 11 to 20 go to tab 2; for example,
                // serverNo 23 gives 22/10 + 1 = 3.
                int listIdx = (playServer.serverNo - 1) / DIVIDE_SERVER + 1;
                if (!playServerDict.ContainsKey(listIdx)) {
                    playServerDict.Add(listIdx, new List<PlayServer>());
                }

                playServerDict[listIdx].Add(playServer);
                if (playServer.serverID == serverId) {
                    curServerListIdx = listIdx;
                }
            }

            // Tab rows are created from the highest index down, so the highest tab is added under
            // the slot first.
            var listIdxKeys = playServerDict.Keys.OrderByDescending(e => e).ToList();
            foreach (var listIdx in listIdxKeys) {
                SetServerListRow(listIdx);
            }
        }

        void SetAccountIcon() {
            accIcon = SPAPool.GetUI("ui_icon", "AccountIcon", accIconSlot, false);
            AccountIcon icon = accIcon.GetComponent<AccountIcon>();
            accIcon.gameObject.SetActive(true);
            var worldUser = Contexts.World.GetUserSelf();
            icon.Init(worldUser.worldUserPortrait.Value);
            icon.TouchPanel.SetActive(false);
        }

        void SetServerListRow(int listIdx) {
            var row = SPAPool.GetUI("ui_optionmenu", "ServerListRow", serverListRowSlot, false);
            ServerListRow serverListRow = row.GetComponent<ServerListRow>();
            serverListRow.gameObject.SetActive(true);
            serverListRow.Init(listIdx, DIVIDE_SERVER, OnClickServerListRow);
            serverListRowDict.Add(listIdx, row);
        }

        void SetServerRow(PlayServer playServer) {
            var row = SPAPool.GetUI("ui_optionmenu", "ServerRow", serverRowSlot, false);
            ServerRow serverRow = row.GetComponent<ServerRow>();
            serverRow.gameObject.SetActive(true);
            // Null is passed when the server has no gaUID.
            string gaUID = gaUIDDict.ContainsKey(playServer.serverID) ? gaUIDDict[playServer.serverID] : null;
            serverRow.Init(playServer, gaUID);
            serverRows.Add(row);
        }

        #endregion

        #region Clear
        void ClearAccountIcon() {
            // Skips cleanup when no icon is held.
            if (accIcon == null || accIcon == null) { return; }
            accIcon.GetComponent<AccountIcon>().CleanUp();
            SPAPool.Return(ref accIcon);
        }

        void ClearServerListRow() {
            if (serverListRowDict.Count > 0) {
                // The keys are copied first because removing entries while enumerating Keys would
                // throw.
                var keys = serverListRowDict.Keys.ToList();
                for (int i = 0; i < keys.Count; i++) {
                    int key = keys[i];
                    ObjectFromSPA oSPA = serverListRowDict[key];
                    oSPA.GetComponent<ServerListRow>().CleanUp();
                    serverListRowDict.Remove(key);
                    SPAPool.Return(ref oSPA);
                }
                serverListRowDict.Clear();
            }
        }

        void ClearServerRow() {
            // Takes rows from the end, cleaning up each ServerRow before returning it to the pool.
            while (serverRows.Count > 0) {
                ObjectFromSPA objFromSpa = serverRows[serverRows.Count - 1];
                objFromSpa.GetComponent<ServerRow>().CleanUp();
                serverRows.Remove(objFromSpa);
                SPAPool.Return(ref objFromSpa);
            }
            serverRows.Clear();
        }
        #endregion

        #region UI Event Handlers
        void OnClickServerListRow(int listIdx) {
            ClearServerRow();

            // Deselects the previous tab and selects the new one; indices without a row are
            // ignored.
            SelectServerList(curServerListIdx, false);
            SelectServerList(listIdx, true);
            curServerListIdx = listIdx;
            // An index with no group, such as -1, leaves the list empty.
            if (playServerDict.ContainsKey(listIdx)) {
                foreach (PlayServer playServer in playServerDict[listIdx]) {
                    SetServerRow(playServer);
                }
            }
        }
        #endregion

        void SelectServerList(int listIdx, bool isSelected) {
            if (serverListRowDict.ContainsKey(listIdx)) {
                serverListRowDict[listIdx].GetComponent<ServerListRow>().IsSelected(isSelected);
            }
        }
    }
}
