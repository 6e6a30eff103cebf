using System.Collections.Generic;
using FF.UI;
using FF.Valu;
using FF.Item;
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class FieldTakeIdleStack: FuncResWithAddValuRes
	{
        /// <summary>
        /// New last stack time after taking the stack; dropValus lists the drops.
        /// </summary>
        public double idleLastStackTime;
        public List<ValuObj> dropValus;
        public int heroExpAdded;
    }
}
