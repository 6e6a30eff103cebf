/*
 * Logs a game-money change: the constructor stores the change, the resulting balance and the
 * reason pair from the change's log data. FillStaticValues later adds the sub-kind, hero level and
 * server id after the base PlayerData fields are filled.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF.GameLog.LogData.Util;
using System;

namespace FF.GameLog.LogData.valu
{
    [Serializable]
    public class common_gamemoney : BaseParam<common_gamemoney.Data>
    {
        public common_gamemoney(long delta, long now, Res.WIChange.LogData logData)
        {
            // fcv holds the delta and frv the balance after it; for example a delta of -30 that
            // leaves a balance of 70 logs fcv -30 and frv 70.
            data.fcv = delta;
            data.frv = now;
            data.rsn = logData.rsn;
            data.add_rsn = logData.add_rsn;
        }

        [Serializable]
        public class Data : PlayerData
        {
            // game_money
            public long fcv;
            public long frv;

            /// <summary> 先開發，先放空字串 沒用到<br />
            /// 可能會是貨幣、酷幣、道具、裝備，用以表示購買個數是多少</summary>
            public long pcv;

            /// <summary> 先開發，先放空字串 沒用到<br />
            /// 可能會是貨幣、酷幣、道具、裝備，用以表示購買個數是多少</summary>
            public long prv;

            public string sk; // V_sk 玩家資料已有 PlayerData
            public string rsn;
            public string add_rsn;

            // 剩下為常態值
            public int pl;
            public string server_id;

            public override void FillStaticValues()
            {
                base.FillStaticValues();

                sk = V_sk; // 此貨幣異動與此ID關聯，  例如升級與英雄ID關聯(不可轉蛋)  貨幣異動可能出現的選項有：20150_XZS、20151_XZS、20152_XZS、20154_XZS、20170_XZS、Raid_XZS
                pl = PlayerUtil.V_pl; // 英雄等級，例如：3級
                this.server_id = V_server_id;
            }
        }
    }
}
