/*
 * Defines the install log payload, built on MinimumData rather than PlayerData. The constructor
 * stores only the country. FillStaticValues adds device, language, version and server values from
 * shared static sources.
 */
using System;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 게임 완료된 실행
    /// 튜토리얼에서 만나 계정 생성하기 전 설치한 것에 대한 정의
    /// </summary>
    [Serializable]
    public class common_installed : BaseParam<common_installed.DataDef>
    {
        [Serializable]
        public class DataDef : MinimumData
        {
            public string os;
            public string osv;
            public string dm;
            public string lang;
            public string v;
            public string sk;
            public string country;
            public string server_id;

            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                osv = V_osv;
                dm = V_dm;
                lang = V_lang;
                v = V_v;
                sk = V_sk;
                server_id = V_server_id;
            }
        }

        public common_installed(string country_ip_v)
        {
            // country takes the caller's value, not AccountUtil.V_country_ip as the other payloads
            // here do.
            data.country = country_ip_v;
        }
    }
}
