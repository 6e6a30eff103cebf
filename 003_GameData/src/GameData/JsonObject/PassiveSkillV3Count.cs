/*
 * Data row of a maximum number and a rarity; SetupSecurity copies each into its _s field.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using System;

namespace GameData.JsonObject{
	[Serializable]
	public class PassiveSkillV3Count : JsonObject.Base, ISecureGameData
	{
		[SerializeField]
		private int maxNo;
		[SerializeField]
		private int rarity;
		
		[NonSerialized]
		public int maxNo_s;
		[NonSerialized]
		public int rarity_s;
		
		public void SetupSecurity()
		{
			maxNo_s = maxNo;
			rarity_s = rarity;
		}
	}
}
