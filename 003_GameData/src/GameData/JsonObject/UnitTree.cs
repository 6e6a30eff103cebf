/*
 * Places a unit in a family tree slot. Rows are keyed by unitID, rarity comes from the digits in
 * slotNo during Customize, and the table cache groups rows into one sub-list per family.
 */
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class UnitTree : BaseGen<UnitTree>
	{
		public string family;
		public string slotNo;
		public string unitID;
		
		private int m_nRarity;

		public override object GetTableKey() { return unitID; }
		public int Rarity { get { return m_nRarity; } }

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);

			CustomizeRarirty();
		}

		void CustomizeRarirty()
		{
			// Strips every non-digit, so slot "S3" gives 3 and "A1B2" gives 12. A slot with no
			// digits leaves an empty string, and int.Parse then throws.
			string strNumber = System.Text.RegularExpressions.Regex.Replace(slotNo, @"\D", "");
			m_nRarity = int.Parse(strNumber);

		}


		public override void StaticSetupTableCache(DataTable<UnitTree> dt)
		{
			// Rows are appended in table order, so each family's sub-list keeps that order.
			foreach(UnitTree unitTree in dt.GetRows())
			{
				dt.GetSubList(unitTree.family).Add(unitTree);
			}
		}
	}
}
