using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitUpperPassiveSkillLevel : BaseGen<UnitUpperPassiveSkillLevel>
	{
		/// <summary>
		/// 강화단계.
		/// </summary>
		public int level;

		/// <summary>
		/// 달빛 비급 사용 개수.
		/// </summary>
		public int costAmt;

		public int unitRarity;

		/// <summary>
		/// Keyed by level alone, so unitRarity does not make a level row unique.
		/// </summary>
		public override object GetTableKey()
		{
			return level;
		}
	}
}
