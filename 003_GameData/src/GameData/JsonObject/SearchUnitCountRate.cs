/*
 * Row keyed by unit count that gives a rate and a reward item id.
 */
namespace GameData.JsonObject
{
	using System;
	using UnityEngine;

	[Serializable]
	public class SearchUnitCountRate : Base
	{
		public int unitCount;
		public double rate;
		public string rewardItem;

		public override object GetTableKey()
		{
			return unitCount;
		}
	}
}
