/*
 * Logs the start of a nightmare stage with its number, id and region. It also stores the effect id
 * of every passive effect the world reports for that stage, and passes Nightmare as the party type
 * to the shared setter.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData {
[System.Serializable]
public class nightmare_start : BaseParam<nightmare_start.Data>
{
    public nightmare_start (int stage, string stageId, GameEnums.Region region)
    {
        data.stage = stage;
        data.stage_id = stageId;
        data.stage_region = region.ToString();

        foreach (GameData.JsonObject.PassiveEffect pe in Contexts.World.GetAllPassiveEffectsOnStage(stage)) {
            data.nightmare_debuff.Add(pe.EffectID);
        }
        data.SetCommonData(GameEnums.PartyType.Nightmare);
    }


    [System.Serializable]
    public class Data : StageData
    {
        public int stage = default;
        public string stage_id = default;
        public string stage_region = default;
        public List<string> nightmare_debuff = new List<string>();
    }
}
}
