/*
 * Logs the end of a main battle stage. Results, win flag, pt and unit stats go to the shared
 * setter, and the stage id and wave are stored here.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData {
[System.Serializable]
public class stage_finish : BaseParam<stage_finish.Data>
{
    public stage_finish (int stageId, List<Res.AddValuResult> addValuResults, int win, int wave, int pt, List<Param.BattleUnitStat> battleUnitStats)
    {
        data.SetCommonData(GameEnums.PartyType.MainBattle, addValuResults, win, pt, battleUnitStats);
        data.stage_id = stageId;
        
        // A win of 1 logs wave 0; otherwise the given wave is kept, so win 0 with wave 3 logs 3.
        data.wave = win == 1 ? 0 : wave;
    }


    [System.Serializable]
    public class Data : StageFinishData
    {
        public int stage_id = default;
        public int wave = default;
    }
}
}
