/*
 * Plain ranking reward row that links a ranking main id, a sub level value and a reward bag id.
 */
using System;

namespace GameData.JsonObject
{
    [Serializable]
    public class RankingRewardScoreType : BaseGenWithStringID<RankingRewardScoreType>
    {
        public int index;
        public string rankMainID;
        public int subLvValue;
        public string rewardBagID;
        public string rankTitle;
        public string rankOrderID;
    }
}
