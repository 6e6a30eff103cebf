/*
 * Maps each unit rarity to its maximum level, keyed by rarity.
 */
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitMaxLevel : Base {
		public int rarity;

		public int maxLv;

		public override object GetTableKey () {
			return rarity;
		}
	}
}
