/*
 * Extends FuncResWithAddValuRes with a before-and-after snapshot of hero level and exp, e.g. oldLv
 * 3 and newLv 4.
 */
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class FieldLevelUpHero: FuncResWithAddValuRes
	{
        public HeroGrowth heroGrowth;
    
        [System.Serializable]
        public class HeroGrowth
        {
            public int oldLv;
            public int oldExp;
            public int newLv;
            public int newExp;
        }
    }
}
