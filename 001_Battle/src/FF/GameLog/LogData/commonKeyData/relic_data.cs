/*
 * Captures a relic's id, region, grade and part for logs. The data comes either from a depot
 * cold-relic entity or directly from a relic definition, and both constructors share SetData.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class relic_data
{
    public string relic_idx = default;
    public string region = default;
    public string grade = default;
    public string part = default;

    public relic_data(WorldEntity relicE)
    {
        GameData.JsonObject.Relic gdRelic = relicE.worldDepotColdRelicIDObj.GDRelic;
        SetData(gdRelic);
    }

    public relic_data(GameData.JsonObject.Relic gdRelic)
    {
        SetData(gdRelic);
    }

    private void SetData(GameData.JsonObject.Relic gdRelic)
    {
        relic_idx = gdRelic.id_s;
        region = gdRelic.region_s;
        grade = gdRelic.GradeName.ToString();
        part = gdRelic.Part.ToString();
    }
}
}
