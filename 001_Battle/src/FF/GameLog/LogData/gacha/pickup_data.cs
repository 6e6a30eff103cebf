/*
 * Logs a gacha run on a pickup menu. When the world holds a pickup, the picked unit's id, region
 * and grade are looked up in game data and stored as one pick_data. With no pickup the list stays
 * empty. The run, cost number and results then go to the shared setter.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.gacha {
[System.Serializable]
public class pickup_data : BaseParam<pickup_data.Data>
{
    public pickup_data (GameData.JsonObject.GachaRun gachaRun, int costNo, List<Res.AddValuResult> addValuResults)
    {
        if (Contexts.World.hasWorldGachaPickup) {
            GameData.JsonObject.Unit gdUnit = Contexts.GameData.Get<GameData.JsonObject.Unit>(Contexts.World.worldGachaPickup.UnitID);
            data.pick_data.Add(new pick_data(gdUnit.id_s, gdUnit.region_s, gdUnit.GradeName.ToString()));
        }

        data.SetCommonData(gachaRun, costNo, addValuResults);
    }


    [System.Serializable]
    public class Data : GachaData
    {
        public List<pick_data> pick_data = new List<pick_data>();
    }

    [System.Serializable]
    public class pick_data
    {
        public string char_idx = default;
        public string region = default;
        public string grade = default;

        public pick_data(string charIdx, string region, string grade)
        {
            this.char_idx = charIdx;
            this.region = region;
            this.grade = grade;
        }
    }
}
}
