using System;

namespace FF.GameLog.LogData.commonKeyData
{
    [Serializable]
    public class reward_data
    {
        /// <summary>指可在 game_process 裡呈現的 種類或貨幣 名稱</summary>
        public string type;

        /// <summary>計價貨幣為 Money、酷幣為 Gem 、時裝為 CostumeRewardTmp、道具為 ItemTmp 或 EquipmentTmp 代號，其他皆為空字串</summary>
        public string idx;

        /// <summary>只有當件為英雄時才會記錄，否則為空字串</summary>
        public string uid;

        /// <summary>數量</summary>
        public long amt;

        /// <summary>
        /// Stores the four values exactly as passed, with no checks; callers pass an empty string
        /// for uid when there is no hero.
        /// </summary>
        public reward_data(string type, string idx, string uid, long amt)
        {
            this.type = type;
            this.idx = idx;
            this.uid = uid;
            this.amt = amt;
        }
    }
}
