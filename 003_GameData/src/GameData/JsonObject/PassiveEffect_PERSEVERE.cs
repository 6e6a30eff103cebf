/*
 * Passive effect with a single duration that SetupSecurity mirrors into duration_s. The text ID
 * suffix is always the fixed string NOT_DEFINED, whatever the data, and Customize publishes the
 * duration under the key "duration".
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveEffect_PERSEVERE : PassiveEffect
	{
		[SerializeField]
		private float duration;

		[NonSerialized]
		public ObscuredFloat duration_s;

		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.PERSEVERE;
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			duration_s = duration;
		}

		protected override string GetTextIDSuffix()
		{
			return "NOT_DEFINED";
		}
		
		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			SetKeysAndValuesForText(new string[]{"duration"}, new double[]{duration});
		}
	}
}
