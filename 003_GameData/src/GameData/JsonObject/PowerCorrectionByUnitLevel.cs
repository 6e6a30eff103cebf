/*
 * Obsolete row pairing a level with a correction value; SetupSecurity mirrors both into obscured
 * fields. It has no GetTableKey override, so it uses whatever key JsonObject.Base provides.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

namespace GameData.JsonObject{
	[Serializable]
	[Obsolete]
	public class PowerCorrectionByUnitLevel : JsonObject.Base, ISecureGameData
	{
		[SerializeField]
		private int level;
		[SerializeField]
		private float value;
		
		[NonSerialized]
		public ObscuredInt level_s;
		[NonSerialized]
		public ObscuredFloat value_s;

		public void SetupSecurity()
		{
			level_s = level;
			value_s = value;
		}
	}
}
