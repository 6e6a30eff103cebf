/*
 * Serializable log entry that pairs an effect ID with an integer stat value from the constructor.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class effect_data
{
    public string effect_id = default;
    public int stat = default;
    
    public effect_data(string effectID, int stat)
    {
        this.effect_id = effectID;
        this.stat = stat;
    }
}
}
