/*
 * Defines the log payload that carries device advertising identifiers and account values. It has
 * no constructor of its own. Every value it sets comes from FillStaticValues, which copies os, sk,
 * platform, gps_adid, idfa, idfv, country_ip and server_id from shared static sources after the
 * base fill.
 */
using System;
using System.Collections.Generic;
using FF.GameLog.LogData.Util;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : adjust id
    /// 로그인시 보내는 로그
    /// </summary>
    [Serializable]
    public class common_adid : BaseParam<common_adid.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public string os;
            public string sk;
            public List<string> platform;
            public string gps_adid;
            public string idfa;
            public string idfv;
            public string country_ip;
            public string adjust_id;
            public string server_id;

            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                sk = V_sk;
                platform = AccountUtil.V_platform;
                gps_adid = V_gps_adid;
                idfa = V_idfa;
                idfv = V_idfv;
                country_ip = AccountUtil.V_country_ip;
                server_id = V_server_id;
            }
        }
    }
}
