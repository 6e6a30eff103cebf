/*
 * Obsolete power-correction row of index, level and value, which SetupSecurity mirrors into
 * obscured fields.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

namespace GameData.JsonObject{
	[Serializable]
	[Obsolete]
	public class PowerCorrectionByPerkLevel : JsonObject.Base, ISecureGameData
	{
		[SerializeField]
		private int index;
		[SerializeField]
		private int level;
		[SerializeField]
		private float value;
		
		[NonSerialized]
		public ObscuredInt index_s;
		[NonSerialized]
		public ObscuredInt level_s;
		[NonSerialized]
		public ObscuredFloat value_s;

		public void SetupSecurity()
		{
			index_s = index;
			level_s = level;
			value_s = value;
		}
		
		/// <summary>
		/// Rows are keyed by level alone, so index is not part of the key and two rows with the
		/// same level share it.
		/// </summary>
		public override object GetTableKey()
		{
			return level;
		}
	}
}
