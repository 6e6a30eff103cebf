/*
 * Groups reward buffs by source. Each RewardBuffsBySource names a source and lists buffs as a
 * reward-type string with a double value, and the FuncResBase type holds a list of these groups.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class RewardBuffsBySource
	{
        public string buffSrc;
        public List<RewardBuff> rewardBuffs;

        [System.Serializable]
        public class RewardBuff
        {
            public string rewT;
            public double value;
        }
    }

	[System.Serializable]
	public class FieldTestGetRewardBuffsActive: FuncResBase
	{
        public List<RewardBuffsBySource> rewardBuffsBySource;
    }
}
