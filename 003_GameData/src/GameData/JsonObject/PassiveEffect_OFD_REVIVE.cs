/*
 * Passive effect with a single value that SetupSecurity mirrors into an obscured copy. Customize
 * passes that value to text under the key "value", after the base class customization.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveEffect_OFD_REVIVE : PassiveEffect
	{
		[SerializeField]
		private float value = 0;
		
		[NonSerialized]
		public ObscuredFloat value_s;
		
		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.OFD_REVIVE;
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			value_s = value;
		}
		
		protected override string GetTextIDSuffix()
		{
			// Example: content type C and use type U give "C_U".
			return string.Format("{0}_{1}", contentType_s, useType_s);
		}
		
		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			SetKeysAndValuesForText(new string[]{"value"}, new double[]{value});
		}
    }
}
