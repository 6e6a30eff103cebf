/*
 * Builds the log payload for reaching a tutorial endpoint. The constructor records the tutorial
 * id, category and step, and FillStaticValues fills pl and server_id.
 */
using System;
using FF.GameLog.LogData.Util;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 튜토리얼
    /// 튜토리얼의 끝나는 지점에서 보내는 로그
    /// </summary>
    [Serializable]
    public class common_tutorial : BaseParam<common_tutorial.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public string tid;
            public int category;
            public int step;
            public int pl;
            public string server_id;
            
            public override void FillStaticValues()
            {
                base.FillStaticValues();
                pl = PlayerUtil.V_pl;
                server_id = V_server_id;
            }
        }

        /// <summary>
        /// These are the values meant for the category argument. The constructor stores whatever
        /// int it receives without checking it against them.
        /// </summary>
        public const int CategoryMandatory = 0;
        public const int CategoryOptional = 1;

        public common_tutorial(string tid_v, int category_v, int step_v)
        {
            data.tid = tid_v;
            data.category = category_v;
            data.step = step_v;
        }
    }
}
