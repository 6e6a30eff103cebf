/*
 * Holds one IdleStackUpdate: last stack time and stacked seconds as doubles, stack count, hero exp
 * and the values added. FieldFinishBattle reuses this nested type.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class FieldUpdateIdleStack: FuncResBase
	{
        public IdleStackUpdate idleStackUpdate;

        [System.Serializable]
        public class IdleStackUpdate
        {
            public double lastStackTime;
            public double stackSeconds;
            public int stackCount;
            public int heroExp;

            public List<ValuObj> valusAdded;
        }

    }
}
