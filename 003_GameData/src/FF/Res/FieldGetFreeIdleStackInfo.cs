/*
 * Wraps one GetFreeIdleStack record: idle reward time, buy and free counts, a diamond number,
 * quick hero exp added, and both the raw values added and their added-value results.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;

namespace FF.Res
{
	[System.Serializable]
	public class FieldGetFreeIdleStackInfo: FuncResBase
	{
        public GetFreeIdleStack getFreeIdleStack;

        [System.Serializable]
        public class GetFreeIdleStack
        {
            public double idleRewardTime;
            public int buyCount;
            public int freeCount;
            public int diamondNum;
            public int quickHeroExpAdded;

            public List<ValuObj> valusAdded;
            public List<AddValuResult> addValuResults;
        }
    }
}
