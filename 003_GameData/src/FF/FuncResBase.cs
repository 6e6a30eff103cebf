/*
 * Builds lookups of servers and logins from two response lists and picks a starting server id. The
 * constructor turns each time string into ticks since 1970, fills sidArray and both dictionaries,
 * and sets curServerId to the server with the latest login; with no logins it uses the server with
 * the latest open time instead. Each later assignment to curServerId raises CurServerIdChange.
 * FuncResBase is a serializable result that adds two WIChange lists to L3FuncResBase.
 */
using System;
using System.Collections.Generic;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;

namespace FF
{
    public class LoginServerInfoParse
    {
        public int[] sidArray { get; private set; }
        public Dictionary<int, LoginInfo> loginInfoDic { get; private set; }
        public Dictionary<int, ServerInfo> serverInfoDic { get; private set; }

        public Action CurServerIdChange;
        private int _curServerId;
        /// <summary>
        /// Every assignment raises CurServerIdChange, even when the value does not change; no
        /// handler can be attached during the constructor, so nothing is notified there.
        /// </summary>
        public int curServerId
        {
            get
            {
                return _curServerId;
            }
            set
            {
                _curServerId = value;
                CurServerIdChange?.Invoke();
            }
        }
        

        public LoginServerInfoParse(List<ServerInfo> serverInfos, List<LoginInfo> loginInfos)
        {
            sidArray = new int[serverInfos.Count];
            loginInfoDic = new Dictionary<int, LoginInfo>();
            serverInfoDic = new Dictionary<int, ServerInfo>();

            int lastSid = 0;
            long lastTime = 0;

            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0); // 1970년을 기점으로 시간을 잰다.

            foreach (LoginInfo login in loginInfos)
            {
                // The login time is shifted to local time before the 1970 start is subtracted, and
                // the result is stored as 100 ns ticks.
                TimeSpan t = DateTime.Parse(login.login_time).ToLocalTime() - startTime;
                login.iLoginTime = t.Ticks;

                // Add throws on a duplicate server_id, so each server may appear only once in the
                // login list.
                loginInfoDic.Add(login.server_id, login);
                
                if (lastTime < login.iLoginTime)
                {
                    lastTime = login.iLoginTime;
                    lastSid = login.server_id;
                }
            }

            lastTime = 0;
            int i = 0;
            foreach (ServerInfo server in serverInfos)
            {
                // open_time must hold a date, a space, then a time whose fields are separated by
                // '-'. Those dashes become ':' and the rewritten string is stored back on the
                // entry. Input with no space makes datas[1] throw.
                string[] datas = server.open_time.Split(' ');
                string time = datas[1].Replace('-', ':');
                server.open_time = datas[0] + " " + time;
                TimeSpan t = DateTime.Parse(server.open_time) - startTime;
                server.iOpenTime = t.Ticks;
                
                sidArray.SetValue(server.server_id, i++);
                serverInfoDic.Add(server.server_id, server);

                // The newest-server fallback runs only when there is no login to pick a server.
                if (loginInfos.Count == 0 && lastTime < server.iOpenTime)
                {
                    lastTime = server.iOpenTime;
                    lastSid = server.server_id;
                }
            }

            // If both lists are empty, lastSid stays 0, and the getters then find no entry unless
            // some server has id 0.
            this.curServerId = lastSid;
        }

        public ServerInfo GetCurServerInfo()
        {
            if (serverInfoDic.ContainsKey(curServerId))
                return serverInfoDic[curServerId];

            return null;
        }

        public LoginInfo GetCurLoginInfo()
        {
            if (loginInfoDic.ContainsKey(curServerId))
                return loginInfoDic[curServerId];

            return null;
        }
    }



    [Serializable]
    public class FuncResBase : L3FuncResBase
    {
        public List<WIChange> wiChanges;

        public List<WIChange> preWICs;
    }
}
