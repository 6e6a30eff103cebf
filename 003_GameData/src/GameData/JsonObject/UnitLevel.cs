/*
 * Per-level unit cost row, keyed by level: exp, essence, gold and holyBranch.
 */
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	public class UnitLevel : Base {
		public int level;

		public long exp;

		public long essence;

		public long gold;

		public int holyBranch;

		public override object GetTableKey () {
			return level;
		}
	}
}
