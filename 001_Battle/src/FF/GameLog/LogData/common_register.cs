/*
 * Builds the log payload sent when an account is created. The constructor supplies the account
 * identifiers, platform list and country directly. FillStaticValues adds device, language, version
 * and server values from shared static sources.
 */
using System;
using System.Collections.Generic;
using FF.GameLog.LogData.Util;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 게임 완료된 실행
    /// 튜토리얼에서 캐릭터 선택 후 계정 생성 시 보내는 로그
    /// </summary>
    [Serializable]
    public class common_register : BaseParam<common_register.Data>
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
            /// Stays null until the constructor assigns the caller's list. Unlike common_login,
            /// FillStaticValues does not overwrite it from AccountUtil.
            /// </summary>
            public List<string> platform = null;
            public string country_ip;
            public string server_id;
            
            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                osv = V_osv;
                dm = V_dm;
                lang = V_lang;
                lang_game = ConfigUtil.V_lang_game;
                v = V_v;
                sk = V_sk;
                server_id = V_server_id;
            }
        }

        public common_register(
            string nid_v,
            string gnid_v,
            List<string> platform_v,
            string country_ip_v)
        {
            // nid and gnid are inherited by Data rather than declared here.
            data.nid = nid_v;
            data.gnid = gnid_v;
            data.platform = platform_v;
            data.country_ip = country_ip_v;
        }
    }
}
