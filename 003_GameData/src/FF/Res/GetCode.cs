
/*
 * One FuncResWithAddValuRes type that adds a single string field.
 */
namespace FF.Res
{
	[System.Serializable]
	public class GetCode: FuncResWithAddValuRes
	{
        public string BackCodeStr;
	}
}
