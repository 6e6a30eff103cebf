/*
 * Maps a string ID to a list of candidate objects and their chance groups, all filled straight
 * from the data.
 */
using System.Collections.Generic;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitToEnchantItem : BaseWithStringID
	{
		public List<string> gcObj_candis;
		public List<GCLChanceInfoGroup> gcObj_chanceGroups;
	}
}
