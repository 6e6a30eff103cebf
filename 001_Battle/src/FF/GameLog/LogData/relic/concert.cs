/*
 * Logs the displayed relic set: one relic_data for each relic the world reports as displayed, the
 * caller's cancel value, and the active relic set ids returned by the world at construction.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.relic {
[System.Serializable]
public class concert : BaseParam<concert.Data>
{
    public concert(int cancel)
    {
        foreach (WorldEntity en in Contexts.World.GetUserRelicsDisplayed()) {
            GameData.JsonObject.Relic gdRelic = en.worldGDRelic.Value;
            data.relic_data.Add(Util.CommonKeyDataUtil.GetRelicData(gdRelic));
        }
        
        data.cancel = cancel;
        data.relic_effect = Contexts.World.GetAllActiveRelicSetID();
    }


    [System.Serializable]
    public class Data : RelicData
    {
        public int cancel = default;
        public List<string> relic_effect = default;
    }
}
}
