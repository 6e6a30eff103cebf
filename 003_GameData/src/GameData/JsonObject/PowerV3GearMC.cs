/*
 * Power row pairing a gear grade name with a value. Its table key is the raw gradeName string, so
 * lookups match that exact text; SetupSecurity mirrors both fields into obscured copies.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

namespace GameData.JsonObject{
	[Serializable]
	public class PowerV3GearMC : JsonObject.Base, ISecureGameData
	{
		[SerializeField]
		private string gradeName;
		[SerializeField]
		private float value;
		
		[NonSerialized]
		public ObscuredString gradeName_s;
		[NonSerialized]
		public ObscuredFloat value_s;
		
		public override object GetTableKey()
		{
			return gradeName;
		}

		public void SetupSecurity()
		{
			gradeName_s = gradeName;
			value_s = value;
		}
	}
}
