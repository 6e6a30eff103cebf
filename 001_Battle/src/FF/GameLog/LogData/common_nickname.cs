/*
 * Builds the log payload for a nickname change. The constructor records the previous and new
 * nicknames, and FillStaticValues adds server_id from a shared static value.
 */
using System;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 유저정보 변경
    /// 닉네임을 변경했을 때 보내는 로그
    /// </summary>
    [Serializable]
    public class common_nickname : BaseParam<common_nickname.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public string old_nick;
            public string cur_nick;
            public string server_id;

            public override void FillStaticValues()
            {
                base.FillStaticValues();
                server_id = V_server_id;
            }
        }
        
        /// <summary>
        /// Both names are stored exactly as given.
        /// </summary>
        public common_nickname(string old_nick_v, string cur_nick_v)
        {
            data.old_nick = old_nick_v;
            data.cur_nick = cur_nick_v;
        }
    }
}
