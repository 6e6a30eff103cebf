using FF.GameLog.LogData.Util;
using System;

namespace FF.GameLog.LogData.valu
{
    [Serializable]
    public class common_gem : BaseParam<common_gem.Data>
    {
        /// <summary>
        /// Unlike common_gamemoney, batch size and remaining count come in from the caller, so all
        /// four numbers are logged as given.
        /// </summary>
        public common_gem(long fcv, long frv, long pcv, long prv, Res.WIChange.LogData logData)
        {
            data.fcv = fcv;
            data.frv = frv;
            data.pcv = pcv;
            data.prv = prv;
            data.rsn = logData.rsn;
            data.add_rsn = logData.add_rsn;
        }

        [Serializable]
        public class Data : PlayerData
        {
            // 自己要記住
            /// <summary>增減值</summary>
            public long fcv;

            /// <summary>最後值</summary>
            public long frv;

            /// <summary>整批數量</summary>
            public long pcv;

            /// <summary>剩餘數量</summary>
            public long prv;

            /// <summary>import CommonKeyAttribute 會用到的玩家選項 特殊紀錄 Sub Kind<br />
            /// 此貨幣異動與此ID關聯， 例如升級與英雄ID關聯(不可轉蛋)<br />
            /// 貨幣變更 可能要紀錄的選項有：<br />
            /// 20150_XZS、20151_XZS、20152_XZS、20154_XZS、20170_XZS、Raid_XZS <br />
            /// 白金轉蛋時要記錄此選項： game_gacha_xzs </summary>
            public string sk; // V_sk 玩家資料已有 PlayerData

            /// <summary>來源<br />
            /// ex:UnitDataSheet/canvas_playerchest_Start</summary>
            public string rsn; // 自己要記住

            /// <summary>參數<br />
            /// ex:R4047/true/</summary>
            public string add_rsn; // 自己要記住

            // 剩下為常態值gem,money,res_vip,equipment,item,character,relic,skill
            public int pl;
            public string server_id;

            /// <summary>
            /// The base is filled first so that V_sk and V_server_id hold values before they are
            /// copied into this record.
            /// </summary>
            public override void FillStaticValues()
            {
                base.FillStaticValues();

                // 此貨幣異動與此ID關聯， 例如升級與英雄ID關聯(不可轉蛋)  貨幣變更 可能要紀錄的選項有：20150_XZS、20151_XZS、20152_XZS、20154_XZS、20170_XZS、Raid_XZS 白金轉蛋時要記錄此選項： game_gacha_xzs
                sk = V_sk;
                // This is 1 when the growth level is unavailable, because PlayerUtil swallows the
                // error.
                pl = PlayerUtil.V_pl; // 英雄等級，例如：3

                server_id = V_server_id;
            }
        }
    }
}
