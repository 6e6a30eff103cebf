/*
 * Serializable gacha result entry. The unit GUID comes from the caller, while index, region and
 * grade are read from the unit's game data.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class gacha_data
{
    public string char_uid = default;
    public string char_idx = default;
    public string region = default;
    public string grade = default;

    public gacha_data(string unitGuid, GameData.JsonObject.Unit gdUnit)
    {
        char_uid = unitGuid;
        char_idx = gdUnit.id_s;
        region = gdUnit.region_s;
        grade = gdUnit.GradeName.ToString();
    }
}
}
