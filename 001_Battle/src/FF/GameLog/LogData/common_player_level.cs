/*
 * Builds the log payload for a player level-up. The constructor records the old and new levels as
 * passed in, and FillStaticValues adds server_id after the base fill.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 항목명 : 플레이어 레벨업
    /// 플레이어 레벨업 했을 때 보내는 로그
    /// </summary>
    [Serializable]
    public class common_player_level : BaseParam<common_player_level.Data>
    {
        [Serializable]
        public class Data : PlayerData
        {
            public int old_pl;
            public int cur_pl;
            public string server_id;

            public override void FillStaticValues()
            {
                base.FillStaticValues();
                server_id = V_server_id;
            }
        }
        /// <summary>
        /// The caller supplies both levels. Nothing here reads the player's current level.
        /// </summary>
        public common_player_level(int old_pl_v, int cur_pl_v)
        {
            data.old_pl = old_pl_v;
            data.cur_pl = cur_pl_v;
        }
    }
}
