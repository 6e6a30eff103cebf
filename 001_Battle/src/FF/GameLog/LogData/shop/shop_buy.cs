/*
 * Logs a shop purchase: shop type and id, the cost as one pr_data, and rewards appended afterwards
 * through AddRewardData.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.shop {
[System.Serializable]
public class shop_buy : BaseParam<shop_buy.Data>
{
    public shop_buy (string shopType, string shopIdx, Types.Valu.ValuObj valuObj)
    {
        data.shop_type = shopType;
        data.shop_idx = shopIdx;
        // A null valuObj leaves pr_data empty instead of adding an entry.
        if (valuObj != null) {
            data.pr_data.Add(Util.CommonKeyDataUtil.GetPrData(valuObj));
        }
    }
    
    public void AddRewardData(List<Res.AddValuResult> addValuResults) {
        foreach (Res.AddValuResult addRes in addValuResults) {
            data.reward_data.Add(Util.CommonKeyDataUtil.GetRewardData(addRes));
        }
    }
    
    
    [System.Serializable]
    public class Data : PlayerGameData
    {
        public string shop_type = default;
        public string shop_idx = default;
        public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>();
        public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
    }
}
}
