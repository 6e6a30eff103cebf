/*
 * Logs a shop reset with its shop type. Any cost is added afterwards through AddPrData, which
 * appends one pr_data per call.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.shop {
[System.Serializable]
public class shop_reset : BaseParam<shop_reset.Data>
{
    public shop_reset (string shopType)
    {
        data.shop_type = shopType;
    }
    
    public void AddPrData(Types.Valu.ValuObj valuObj) {
        data.pr_data.Add(Util.CommonKeyDataUtil.GetPrData(valuObj));
    }
    
    
    [System.Serializable]
    public class Data : PlayerGameData
    {
        public string shop_type = default;
        public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>();
    }
}
}
