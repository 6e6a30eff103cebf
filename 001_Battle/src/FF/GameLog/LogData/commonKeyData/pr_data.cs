/*
 * Cost entry that pairs a type string, such as embpoint_3, with a long amount.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class pr_data
{
    public string type = default;
    public long amt = default;

    public pr_data(string type, long amt)
    {
        this.type = type;
        this.amt = amt;
    }
}
}
