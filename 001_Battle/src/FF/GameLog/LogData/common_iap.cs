/*
 * Builds the log payload for an in-app purchase, with the product, price, receipt, signature and
 * order details passed to the constructor. FillStaticValues adds the device and account values
 * separately from shared static sources, so the constructor supplies only per-purchase data.
 */
using System;
using FF.GameLog.LogData.Util;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 인앱 결제
    /// </summary>
    [Serializable]
    public class common_iap : BaseParam<common_iap.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public string pid;
            public string pn;
            public string spn;
            public double pr;
            public string currency;
            public string receipt;
            public string sig;
            public string os;
            public string sk;
            public int pl;
            public string gps_adid;
            public string idfa;
            public string idfv;
            public string order_id;
            public string country_ip;
            public string adjust_id;
            public string server_id;

            /// <summary>
            /// Unlike common_active_iap, this fill also sets gps_adid, idfa, idfv and server_id.
            /// </summary>
            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                sk = V_sk;
                pl = PlayerUtil.V_pl;
                gps_adid = V_gps_adid;
                idfa = V_idfa;
                idfv = V_idfv;
                country_ip = AccountUtil.V_country_ip;
                server_id = V_server_id;
            }
        }

        /// <summary>
        /// Each argument is copied, unchanged, to the field of the same name without its _v suffix.
        /// </summary>
        public common_iap(
            string pid_v,
            string pn_v,
            string spn_v,
            double pr_v,
            string currency_v,
            string receipt_v,
            string sig_v,
            string order_id_v)
        {
            data.pid = pid_v;
            data.pn = pn_v;
            data.spn = spn_v;
            data.pr = pr_v;
            data.currency = currency_v;
            data.receipt = receipt_v;
            data.sig = sig_v;
            data.order_id = order_id_v;
        }
    }
}
