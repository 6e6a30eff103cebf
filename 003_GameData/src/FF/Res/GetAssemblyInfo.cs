using System.Collections.Generic;
using FF.Types.Valu;

namespace FF.Res
{
	[System.Serializable]
	public class GetAssemblyInfo: FuncResBase
	{
        public Record record;
        public List<int> receive;

        [System.Serializable]
        public class Record
        {
            public int unit;
        }
    }

	[System.Serializable]
	public class ReceiveAssembly: FuncResBase
	{
        public List<AddValuResult> addValuResults;
        public List<int> receive;
    }

	[System.Serializable]
	public class ReceiveNewRepresentative: FuncResBase
	{
        public List<AddValuResult> addValuResults;
        public List<int> receive;
    }
}
