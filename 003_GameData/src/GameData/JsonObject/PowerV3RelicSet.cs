/*
 * Power row pairing a relic-set grade with a value. It is keyed by the raw integer grade, and
 * SetupSecurity mirrors both fields into obscured copies.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

namespace GameData.JsonObject{
	[Serializable]
	public class PowerV3RelicSet : JsonObject.Base, ISecureGameData
	{
		[SerializeField]
		private int grade;
		[SerializeField]
		private float value;
		
		[NonSerialized]
		public ObscuredInt grade_s;
		[NonSerialized]
		public ObscuredFloat value_s;
		
		public override object GetTableKey()
		{
			return grade;
		}

		public void SetupSecurity()
		{
			grade_s = grade;
			value_s = value;
		}
	}
}
