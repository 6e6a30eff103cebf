/*
 * Power row pairing an upper passive skill level with a value. It is keyed by the raw serialized
 * level, and SetupSecurity mirrors both fields into obscured copies.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

namespace GameData.JsonObject{
	[Serializable]
	public class PowerV3UpperPassiveSkill : JsonObject.Base, ISecureGameData
	{
		[SerializeField]
		private int level;
		[SerializeField]
		private float value;
		
		[NonSerialized]
		public ObscuredInt level_s;
		[NonSerialized]
		public ObscuredFloat value_s;
		
		public override object GetTableKey()
		{
			return level;
		}

		public void SetupSecurity()
		{
			level_s = level;
			value_s = value;
		}
	}
}
