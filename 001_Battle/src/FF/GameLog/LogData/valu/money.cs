/*
 * Logs a currency change, naming the currency by its CrnType value and recording the delta,
 * resulting balance and reason pair.
 */
using System;

namespace FF.GameLog.LogData.valu
{
    [Serializable]
    public class money : BaseParam<money.Data>
    {
        public money(CrnType crnType, long delta, long now, Res.WIChange.LogData logData)
        {
            // Enum ToString gives the member name, so a member named Gem logs "Gem"; a value with
            // no named member logs its number as digits.
            data.money_idx = crnType.ToString();
            data.fcv = delta;
            data.frv = now;
            data.rsn = logData.rsn;
            data.add_rsn = logData.add_rsn;
        }

        [Serializable]
        public class Data : PlayerGameData
        {
            /// <summary>項目代碼（值定義由前端自行定義，ex: "Money" , "Gem"）</summary>
            public string money_idx;
            /// <summary> 增減值 </summary>
            public long fcv;
            /// <summary> 最後值 </summary>
            public long frv;
            /// <summary>整批數量</summary> //先開發，先放空字串 沒用到
            public long pcv;
            /// <summary>剩餘數量</summary> //先開發，先放空字串 沒用到
            public long prv;

            //common
            public string add_rsn;
        }
    }
}
