/*
 * Builds the log payload for finishing a nightmare stage. It records the stage, its id, its region
 * as text and the wave reached. It also records the ID of every passive effect on that stage, then
 * passes rewards, result and unit stats to SetCommonData.
 */
using System;
using System.Collections.Generic;
using FF.Param;
using FF.Res;

namespace FF.GameLog.LogData
{
    [Serializable]
    public class nightmare_finish : BaseParam<nightmare_finish.Data>
    {
        [Serializable]
        public class Data : StageFinishData
        {
            public int stage;
            public string stage_id;
            public string stage_region;
            public int wave;
            public List<string> nightmare_debuff = new List<string>();
        }
        
        public nightmare_finish(
            int stage,
            string stageId,
            GameEnums.Region region,
            int wave,
            List<AddValuResult> addValuResults,
            int win,
            int pt,
            List<BattleUnitStat> battleUnitStats)
        {
            data.stage = stage;
            data.stage_id = stageId;
            data.stage_region = region.ToString();
            // Uses the same wave rule as attack_finish: win == 1 logs 0, otherwise the given wave
            // is kept.
            data.wave = win == 1 ? 0 : wave;

            // Adds one debuff ID per passive effect returned for this stage number, in the order
            // returned.
            foreach (var worldPassiveEffect in Contexts.World.GetAllPassiveEffectsOnStage(stage))
            {
               data.nightmare_debuff.Add(worldPassiveEffect.EffectID);
            }
            
            data.SetCommonData(GameEnums.PartyType.Nightmare, addValuResults, win, pt, battleUnitStats);
        }
    }
}
