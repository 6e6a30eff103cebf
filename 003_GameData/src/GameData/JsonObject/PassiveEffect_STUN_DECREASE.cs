using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	/// <summary>
	/// The suffix is fixed, so every row of this effect resolves to the same text key; the value is
	/// exposed as "value".
	/// </summary>
	[Serializable]
	public class PassiveEffect_STUN_DECREASE : PassiveEffect
	{
		[SerializeField]
		private float value;

		[NonSerialized]
		public ObscuredFloat value_s;

		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.STUN_DECREASE;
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
