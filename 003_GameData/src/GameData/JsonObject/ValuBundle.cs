/*
 * Groups a list of ValuObj values under one string ID, filled straight from the data.
 */
using FF.Types.Valu;
using System.Collections.Generic;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class ValuBundle : BaseWithStringID
	{
		public List<ValuObj> valus;
	}
}
