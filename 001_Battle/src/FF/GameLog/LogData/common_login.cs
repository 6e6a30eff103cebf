/*
 * Defines the login log payload. It has no constructor, so all of its values come from
 * FillStaticValues, which reads shared static sources after the base class fills its own fields.
 * These cover device, language, version, platform, player level, country, environment flags,
 * server and loading time.
 */
using System;
using System.Collections.Generic;
using FF.GameLog.LogData.Util;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : User Logged In
    /// 접속 시 보내는 로그
    /// </summary>
    [Serializable]
    public class common_login : BaseParam<common_login.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public string os;
            public string osv;
            public string dm;
            public string lang;
            public string lang_game;
            public string v;
            public string sk;
            /// <summary>
            /// Starts as null and is replaced by AccountUtil.V_platform when FillStaticValues runs.
            /// </summary>
            public List<string> platform = null;
            public int pl;
            public string country_ip;
            public string os_modulation;
            public string emulator;
            public string server_id;
            public int loading_time;
            
            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                osv = V_osv;
                dm = V_dm;
                lang = V_lang;
                // lang_game is read from ConfigUtil, separately from lang.
                lang_game = ConfigUtil.V_lang_game;
                v = V_v;
                sk = V_sk;
                platform = AccountUtil.V_platform;
                pl = PlayerUtil.V_pl;
                country_ip = AccountUtil.V_country_ip;
                os_modulation = V_os_modulation;
                emulator = V_emulator;
                server_id = V_server_id;
                loading_time = V_loading_time;
            }
        }
    }
}
