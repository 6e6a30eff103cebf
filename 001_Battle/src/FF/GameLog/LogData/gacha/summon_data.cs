/*
 * Logs a gacha summon. The shared setter takes the run, cost number and results, and product_id is
 * the trainType of the gacha menu found by the run's menuID.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.gacha {
[System.Serializable]
public class summon_data : BaseParam<summon_data.Data>
{
    public summon_data (GameData.JsonObject.GachaRun gachaRun, int costNo, List<Res.AddValuResult> addValuResults)
    {
        data.SetCommonData(gachaRun, costNo, addValuResults);
        GameData.JsonObject.GachaMenu gachaMenu = Contexts.GameData.Get<GameData.JsonObject.GachaMenu>(gachaRun.menuID);
        data.product_id = gachaMenu.trainType;
    }


    [System.Serializable]
    public class Data : GachaData
    {
        public string product_id = default;
    }
}
}
