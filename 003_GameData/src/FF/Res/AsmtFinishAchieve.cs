/*
 * Two FuncResBase types, one with a singular and one with a plural name, each with the same single
 * field: a list of added-value results.
 */
using System.Collections.Generic;
using UnityEngine;
using FF.Types.Valu;
namespace FF.Res
{
	[System.Serializable]
	public class AsmtFinishAchieve: FuncResBase
	{
        public List<AddValuResult> addValuResults;
    }
    [System.Serializable]
    public class AsmtFinishAchieves : FuncResBase
    {
        public List<AddValuResult> addValuResults;
    }

}
