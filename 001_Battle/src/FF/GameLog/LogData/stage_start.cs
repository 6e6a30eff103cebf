/*
 * Logs the start of a main battle stage by its id, with MainBattle as the party type.
 */
namespace FF.GameLog.LogData {
[System.Serializable]
public class stage_start : BaseParam<stage_start.Data>
{
    public stage_start (int stageId)
    {
        data.stage_id = stageId;
        data.SetCommonData(GameEnums.PartyType.MainBattle);
    }


    [System.Serializable]
    public class Data : StageData
    {
        public int stage_id = default;
    }
}
}
