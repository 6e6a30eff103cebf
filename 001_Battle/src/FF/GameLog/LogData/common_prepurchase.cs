/*
 * Builds the log payload for a purchase attempt whose outcome is not yet known. The constructor
 * stores the product and price details. FillStaticValues adds os, sk, pl, country_ip and server_id
 * from shared static sources. Unlike the completed-purchase logs, it carries no receipt, order id
 * or rewards.
 */
using System;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 인앱 결제 시도
    /// 결제하러 갔을 때(작동 여부를 아직 모름)
    /// </summary>
    [Serializable]
    public class common_prepurchase : BaseParam<common_prepurchase.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public string pid;
            public string pn;
            public string spn;
            public double pr;
            public string currency;
            public string os;
            public string sk;
            public int pl;
            public string country_ip;
            public string server_id;

            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                sk = V_sk;
                // Fully qualified names are used because this file has no using directive for
                // FF.GameLog.LogData.Util.
                pl = FF.GameLog.LogData.Util.PlayerUtil.V_pl;
                country_ip = FF.GameLog.LogData.Util.AccountUtil.V_country_ip;
                server_id = V_server_id;
            }
        }

        public common_prepurchase(
            string pid_v,
            string pn_v,
            string spn_v,
            double pr_v,
            string currency_v)
        {
            data.pid = pid_v;
            data.pn = pn_v;
            data.spn = spn_v;
            data.pr = pr_v;
            data.currency = currency_v;
        }
    }
}
