/*
 * Holds a list of new Prd records, each with an _id, msID, mpID and bought count.
 */
using System.Collections.Generic;

namespace FF.Res
{
	[System.Serializable]
	public class SpecialGetPrdsGuid: FuncResBase
	{
        public List<Prd> newPrds;

        [System.Serializable]
        public class Prd
        {
            public string _id;
            public string msID;
            public string mpID;
            public int boughtCnt;
        }
    }
}
