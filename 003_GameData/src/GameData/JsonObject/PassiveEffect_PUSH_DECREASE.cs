/*
 * Passive effect with one value, mirrored into value_s by SetupSecurity. Every instance returns
 * the same NOT_DEFINED suffix, and Customize still passes the value to text under the key "value".
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveEffect_PUSH_DECREASE : PassiveEffect
	{
		[SerializeField]
		private float value;

		[NonSerialized]
		public ObscuredFloat value_s;

		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.PUSH_DECREASE;
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			value_s = value;
		}

		protected override string GetTextIDSuffix()
		{
			return "NOT_DEFINED";
		}
		
		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			SetKeysAndValuesForText(new string[]{"value"}, new double[]{value});
		}
	}
}
