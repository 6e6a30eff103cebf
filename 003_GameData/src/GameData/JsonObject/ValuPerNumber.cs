/*
 * Numbered ValuObj entries. The table cache groups rows into one sub-list per tableID, so a
 * category's entries can be fetched together in table order.
 */
using FF.Types.Valu;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class ValuPerNumber : BaseGenWithStringID<ValuPerNumber>
	{
		public string tableID; // CATEGORY
		public int num; // 번호
		public ValuObj valu; // ID
		public override void StaticSetupTableCache(DataTable<ValuPerNumber> dt)
		{
			foreach(ValuPerNumber valuPerNumber in dt.GetRows())
				dt.GetSubList(valuPerNumber.tableID).Add(valuPerNumber);
		}
	}
}
