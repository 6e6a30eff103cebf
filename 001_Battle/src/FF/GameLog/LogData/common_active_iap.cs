/*
 * Builds the log payload for a completed in-app purchase. The constructor stores the product,
 * price and order details and converts each granted AddValuResult into a reward entry.
 * FillStaticValues then adds os, sk, pl and country_ip from shared static sources, after the base
 * class has filled its own fields.
 */
using System;
using System.Collections.Generic;
using FF.GameLog.LogData.commonKeyData;
using FF.GameLog.LogData.Util;
using FF.Res;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 인앱 결제
    /// 가끔 날아오는 완료된 결제에 대한 로그
    /// </summary>
    [Serializable]
    public class common_active_iap : BaseParam<common_active_iap.Data>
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
            public string order_id;
            public string country_ip;
            public string expire_date;
            
            public List<reward_data> reward_data = new List<reward_data>();
            public List<reward_data> max_reward_data = new List<reward_data>();

            /// <summary>
            /// Runs the base fill first, then copies os and sk from the inherited V_ values, and pl
            /// and country_ip from PlayerUtil and AccountUtil.
            /// </summary>
            public override void FillStaticValues()
            {
                base.FillStaticValues();
                os = V_os;
                sk = V_sk;
                pl = PlayerUtil.V_pl;
                country_ip = AccountUtil.V_country_ip;
            }
        }

        public common_active_iap(
            string pid_v,
            string pn_v,
            string spn_v,
            double pr_v,
            string currency_v,
            string order_id_v,
            List<AddValuResult> addValuResults)
        {
            data.pid = pid_v;
            data.pn = pn_v;
            data.spn = spn_v;
            data.pr = pr_v;
            data.currency = currency_v;
            data.order_id = order_id_v;

            // Adds one reward entry per result, in order. An empty list leaves reward_data empty.
            foreach(var addValuResult in addValuResults)
            {
                data.reward_data.Add(CommonKeyDataUtil.GetRewardData(addValuResult));
            }
        }
    }
}
