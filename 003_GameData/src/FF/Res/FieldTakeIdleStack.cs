/*
 * Extends FuncResWithAddValuRes with the last idle stack time, the dropped values and the hero exp
 * added.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class FieldTakeIdleStack: FuncResWithAddValuRes
	{
        public double idleLastStackTime;
        public List<ValuObj> dropValus;
        public int heroExpAdded;
    }
}
