/*
 * Log entry built from a ValuObj. Its category becomes type, its in-category type name becomes
 * idx, and its count becomes amt.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class item_data
{
    public string type = default;
    public string idx = default;
    public long amt = default;

    public item_data(FF.Types.Valu.ValuObj valuObj)
    {
        type = valuObj.category;
        idx = valuObj.GetTypeNameInCategory();
        amt = valuObj.GetCount();
    }
}
}
