/*
 * Logs an item quantity change with its category code, item id, delta, resulting count and reason
 * pair from the change's log data.
 */
using FF.GameLog.LogData.Util;
using System;

namespace FF.GameLog.LogData.valu
{
    [Serializable]
    public class item : BaseParam<item.Data>
    {
        public item(int category, string itemIdx, int delta, int now, Res.WIChange.LogData logData)
        {
            data.category = category; // 類別代碼
            data.item_idx = itemIdx; // 項目代碼
            data.cv = delta; // 增減值
            data.rv = now; // 最後值
            // rsn is not declared in Data, so it comes from PlayerGameData, while add_rsn is
            // declared here.
            data.rsn = logData.rsn;
            data.add_rsn = logData.add_rsn;
        }
        [Serializable]
        public class Data : PlayerGameData
        {
            /// <summary>類別代碼<br />
            /// （值定義由前端自行定義）</summary>
            public int category;

            /// <summary>項目代碼<br />
            /// （值定義由前端自行定義）</summary>
            public string item_idx;

            /// <summary> 增減值 </summary>
            public int cv;

            /// <summary> 最後值 </summary>
            public int rv;

            //common
            public string add_rsn;
        }
    }
}
