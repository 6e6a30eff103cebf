/*
 * Serializable log entry that pairs a bless ID with its level, both set by the constructor.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class bless_data
{
    public string bless_id = default;
    public int bless_lv = default;
    public bless_data(string blessId, int blessLv)
    {
        this.bless_id = blessId;
        this.bless_lv = blessLv;
    }
}
}
